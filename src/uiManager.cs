using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Speed, score and money of the run, the game-over bookkeeping and panel, and the restart button.
/// </summary>
public class uiManager : MonoBehaviour
{
    public float sp;
    public bool gameOver;
    public int overAnim;
    public float money;
    public float highMoney;
    /// <summary>
    /// Static so it survives a restart; admobreklam1 shows the interstitial when it is 3.
    /// </summary>
    public static int deathCount;
    public Text scoreText;
    public Text moneyText;
    public CameraAnm cnm;
    public GameObject menu;
    public GameObject gameOverPanel;
    public Animator crashAnim;

    private float score;
    private bool overDone;

    void Start()
    {
        highMoney = PlayerPrefs.GetFloat("Money");
        gameOverPanel.SetActive(false);
    }

    void Update()
    {
        if (cnm.Play && !gameOver)
        {
            sp += Time.deltaTime;
            score += sp * Time.deltaTime;
            scoreText.text = ((int)score).ToString();
            moneyText.text = money.ToString();
        }
        // Once per run, on the frame the crash is seen: the death is counted before the panel wakes
        // admobreklam1, which reads deathCount in its Awake.
        if (gameOver && !overDone)
        {
            overDone = true;
            deathCount++;
            highMoney += money;
            PlayerPrefs.SetFloat("Money", highMoney);
            if ((int)score > PlayerPrefs.GetInt("highScore"))
            {
                PlayerPrefs.SetInt("highScore", (int)score);
            }
            crashAnim.SetInteger("overAnim", overAnim);
            gameOverPanel.SetActive(true);
        }
    }

    /// <summary>
    /// The 2x pickup doubles the score.
    /// </summary>
    public void newScoreUpdate()
    {
        score *= 2f;
    }

    /// <summary>
    /// Hides the menu (shop, character and leaderboard buttons) once the run starts.
    /// </summary>
    public void uselessChar()
    {
        menu.SetActive(false);
    }

    /// <summary>
    /// Restart button: Dizo.Start begins the next run at once when restart is 1.
    /// </summary>
    public void Restart()
    {
        Dizo.restart = 1;
        SceneManager.LoadScene("TrrekRun");
    }
}
