/*
 * Handles choosing and buying among three characters, dizo, artizDizo and keko, saved in
 * PlayerPrefs as CharacterChoose 0, 1 or 2. Start restores the saved choice and its tick mark, and
 * removes the price text of characters already bought. The UI methods either toggle a buy bar for
 * a character not yet bought or select it, and the buy methods charge Money and then select. Once
 * the camera's Play flag is on, Update destroys the two characters that were not chosen.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterManager : MonoBehaviour
{
    public GameObject dizo;
    public GameObject artizDizo;
    public GameObject keko;
    public CameraAnm cnm;
    public uiManager ui;
    public audioManager am;
    public GameObject tick;
    public GameObject tick1;
    public GameObject tick2;
    public GameObject BuyBar;
    public GameObject BuyBar1;
    public RectTransform rectTransform;
    public Text aThousand;
    public Text aThousandFiftyHundred;
    /// <summary>
    /// Last index written to CharacterChoose: 0, 1 or 2.
    /// </summary>
    public int choose;
    
    /// <summary>
    /// Owned flags, set to 1 once bought; the click handlers read the saved keys rather than these
    /// fields.
    /// </summary>
    private int buyedArtiz;
    private int buyedKeko;

    // Start is called before the first frame update
    void Start()
    {
        buyedArtiz = PlayerPrefs.GetInt("buyedArtiz", 0);
        buyedKeko = PlayerPrefs.GetInt("buyedKeko", 0);
        // Only the chosen character is activated here, and the others keep whatever active state
        // they start with; with no saved key the read gives 0, so dizo.
        if (PlayerPrefs.GetInt("CharacterChoose") == 0)
        {            
            dizo.SetActive(true);
            tick.SetActive(true);
            tick1.SetActive(false);
            tick2.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("CharacterChoose") == 1)
        {            
            artizDizo.SetActive(true);
            tick.SetActive(false);
            tick1.SetActive(true);
            tick2.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("CharacterChoose") == 2)
        {
            keko.SetActive(true);
            tick.SetActive(false);
            tick1.SetActive(false);
            tick2.SetActive(true);
        }
        BuyBar.SetActive(false);
        BuyBar1.SetActive(false);
        // A bought character's price text is removed so it is not shown again.
        if (PlayerPrefs.GetInt("buyedArtiz") == 1)
        {
            Destroy(aThousand);
        }
        if (PlayerPrefs.GetInt("buyedKeko") == 1)
        {
            Destroy(aThousandFiftyHundred);
        }
    }

    // Update is called once per frame
    void Update()
    {                  
        destroyUnlessCharacter();

    }

    void destroyUnlessCharacter()
    {
        // Runs every frame once Play is on, so the same Destroy calls repeat on later frames.
        if (cnm.Play == true && PlayerPrefs.GetInt("CharacterChoose")==0)
        {
            Destroy(artizDizo);
            Destroy(keko);
        }
        else if (cnm.Play == true && PlayerPrefs.GetInt("CharacterChoose") == 1)
        {
            Destroy(dizo);
            Destroy(keko);
        }
        else if (cnm.Play==true && PlayerPrefs.GetInt("CharacterChoose") == 2)
        {
            Destroy(dizo);
            Destroy(artizDizo);
        }
    }

    /// <summary>
    /// Selects dizo, which needs no purchase.
    /// </summary>
    public void yenidizo()
    {
        choose = 0;
        PlayerPrefs.SetInt("CharacterChoose", choose);        
        dizo.SetActive(true);
        artizDizo.SetActive(false);
        keko.SetActive(false);
        tick1.SetActive(false);
        tick.SetActive(true);
        tick2.SetActive(false);        
    }
        
    public void artizdizo()
    {
        // Not yet bought: each press shows or hides the buy bar instead of selecting.
        if (PlayerPrefs.GetInt("buyedArtiz") == 0)
        {
            if (!BuyBar.activeInHierarchy)
            {
                BuyBar.SetActive(true);
            }
            else
            {
                BuyBar.SetActive(false);
            }
            
        }
        else
        {
            choose = 1;
            PlayerPrefs.SetInt("CharacterChoose", choose);
            artizDizo.SetActive(true);
            dizo.SetActive(false);
            keko.SetActive(false);
            // The bar is no longer needed once the character is owned.
            Destroy(BuyBar);
            tick.SetActive(false);
            tick1.SetActive(true);
            tick2.SetActive(false);
            Destroy(aThousand);

            // A progress of 100 marks the achievement complete; the callback ignores the result.
            Social.ReportProgress("ACHIEVEMENT_ID_1", 100.0, (bool success) => { });
        }

    }
    public void BuyArtizDizo()
    {
        // The check reads the saved Money, but the cost comes off ui.highMoney, which is then
        // saved; for example, if both hold 2500, 500 is stored.
        if (PlayerPrefs.GetFloat("Money") >= 2000)
        {
            choose = 1;
            PlayerPrefs.SetInt("CharacterChoose", choose);
            ui.highMoney -= 2000;
            PlayerPrefs.SetFloat("Money", ui.highMoney);
            BuyBar.SetActive(false);
            Destroy(aThousand);
            // Saved as 1 so later clicks on artizdizo select the character instead of opening the
            // bar.
            buyedArtiz = 1;
            PlayerPrefs.SetInt("buyedArtiz", buyedArtiz);
            tick.SetActive(false);
            tick1.SetActive(true);
            tick2.SetActive(false);
            dizo.SetActive(false);
            artizDizo.SetActive(true);
            keko.SetActive(false);
            am.bought.Play();


            Social.ReportProgress("ACHIEVEMENT_ID_1", 100.0, (bool success) => { });
        }
        else
        {
            // Too little money changes nothing but plays the refusal sound.
            am.cantBuy.Play();
        }
        
    }
    public void Keko()
    {
        // Same toggle as artizdizo, for keko and BuyBar1.
        if (PlayerPrefs.GetInt("buyedKeko") == 0)
        {
            if (!BuyBar1.activeInHierarchy)
            {
                BuyBar1.SetActive(true);
            }
            else
            {
                BuyBar1.SetActive(false);
            }
            
        }
        else
        {
            choose = 2;
            PlayerPrefs.SetInt("CharacterChoose", choose);
            artizDizo.SetActive(false);
            dizo.SetActive(false);
            keko.SetActive(true);
            Destroy(BuyBar1);
            tick.SetActive(false);
            tick1.SetActive(false);
            tick2.SetActive(true);
            Destroy(aThousandFiftyHundred);


            Social.ReportProgress("ACHIEVEMENT_ID_2", 100.0, (bool success) => { });
        }
        
    }
    public void BuyKeko()
    {
        // Same flow as BuyArtizDizo at a cost of 3000; 3200 leaves 200.
        if (PlayerPrefs.GetFloat("Money") >= 3000)
        {
            choose = 2;
            PlayerPrefs.SetInt("CharacterChoose", choose);
            ui.highMoney -= 3000;
            PlayerPrefs.SetFloat("Money", ui.highMoney);
            BuyBar1.SetActive(false);
            Destroy(aThousandFiftyHundred);
            buyedKeko = 1;
            PlayerPrefs.SetInt("buyedKeko", buyedKeko);
            tick.SetActive(false);
            tick1.SetActive(false);
            tick2.SetActive(true);
            dizo.SetActive(false);
            artizDizo.SetActive(false);
            keko.SetActive(true);
            am.bought.Play();

            Social.ReportProgress("ACHIEVEMENT_ID_2", 100.0, (bool success) => { });
        }
        else
        {
            am.cantBuy.Play();
        }
        
        
    }
}
