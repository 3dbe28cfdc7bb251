/*
 * Keeps the game language as an index, shows the matching flag and passes the choice to DataCR and
 * ObiektyManager. On the first run it maps the system language to an index, and on every start it
 * then applies the saved index. Clicking opens or closes the language window through Master's
 * OknoSkr.
 */
using UnityEngine;
using System.Collections;

public class BtnLanguage : MonoBehaviour {

    public static BtnLanguage instance;

    public int LanguageT = 0;
    public int Language 
    {
        // Activates only Flagi[value]; for example, 2 shows Flagi[2] and hides the rest, and a
        // value outside the array hides every flag. The value is saved through DataCR when one
        // exists, and SetupLanguage is called in every case.
        set
        {
            LanguageT = value;
            for (int i = 0; i < Flagi.Length; i++)
            {
                if (i == value)
                {
                    Flagi[i].SetActive(true);
                }
                else
                {
                    Flagi[i].SetActive(false);
                }
            }

            if (DataCR.instance != null)
            {
                DataCR.instance.JakiJezyk = value;
                DataCR.instance.SaveZmienne();
            }

            ObiektyManager.instance.SetupLanguage(value);
        }
        get
        {
            return LanguageT;
        }
    }

    public GameObject[] Flagi;



	void Awake () 
    {
        instance = this;

	}

    IEnumerator Start()
    {
        yield return new WaitForSeconds(0.1f);

        if (DataCR.instance != null)
        {
            // Runs only while PierwszyRazJezyk is false. The mapping is: English 0, Polish 1,
            // German 2, Spanish 3, French 4, ChineseTraditional 5, ChineseSimplified 6, and any
            // other language 0.
            if (DataCR.instance.PierwszyRazJezyk == false)
            {
                if (Application.systemLanguage.ToString() == "English")
                {
                    Language = 0;
                    DataCR.instance.JakiJezyk = 0;
                }
                else if (Application.systemLanguage.ToString() == "Polish")
                {
                    Language = 1;
                    DataCR.instance.JakiJezyk = 1;
                }
                else if (Application.systemLanguage.ToString() == "German")
                {
                    Language = 2;
                    DataCR.instance.JakiJezyk = 2;
                }
                else if (Application.systemLanguage.ToString() == "Spanish")
                {
                    Language = 3;
                    DataCR.instance.JakiJezyk = 3;
                }
                else if (Application.systemLanguage.ToString() == "French")
                {
                    Language = 4;
                    DataCR.instance.JakiJezyk = 4;
                }
                else if (Application.systemLanguage.ToString() == "ChineseTraditional")
                {
                    Language = 5;
                    DataCR.instance.JakiJezyk = 5;
                }
                else if (Application.systemLanguage.ToString() == "ChineseSimplified")
                {
                    Language = 6;
                    DataCR.instance.JakiJezyk = 6;
                }
                else
                {
                    Language = 0;
                    DataCR.instance.JakiJezyk = 0;
                }

                DataCR.instance.PierwszyRazJezyk = true;
            }
        }

        if (DataCR.instance != null)
        {
            // This runs on every start, so on the first run the setter runs twice, the second time
            // with the value just detected.
            Language = DataCR.instance.JakiJezyk;
        }
        
    }

    public void ChangeLanguage(int Jakijezyk)
    {
        Language = Jakijezyk;
    }


    void OnClick()
    {

        // Toggles: with no OknoTemp it calls OknoLanguafe, otherwise it calls SkasujOkno.
        if (Master.instance.OknoSkr.OknoTemp == null)
        {
            Master.instance.OknoSkr.OknoLanguafe();
        }
        else
        {
            Master.instance.OknoSkr.SkasujOkno();
        }

    
    }
}
