/*
 * Runs a level-selection screen from saved PlayerPrefs values. Start hides every highlight image
 * but the first and writes Level_0 as 1, so level 0 counts as unlocked. Each call to LeveL_btn
 * shows the Next button only for unlocked levels and saves the choice under Current_level. It then
 * moves the highlight and fills in the mission and reward text. Buttons and images are read with
 * the same index, so images needs at least as many entries as Buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class level_selection : MonoBehaviour
{
    public Button[] Buttons;
    public GameObject[] images; 
    public GameObject Nextbtn;
    public Text mission;
    public Text Reward;

    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < Buttons.Length; i++)
        {
            images[i].SetActive(false);
        }
        images[0].SetActive(true);
        // This runs on every Start, so level 0 is unlocked again even after saved data is cleared.
        PlayerPrefs.SetInt("Level_" + 0, 1);


    }

    // Update is called once per frame
    void Update()
    {

    }

    public void LeveL_btn(int l)
    {
        string s = "Level_" + l;
        Debug.Log(s);
        // GetInt returns 0 for a key that was never set, so Next appears only when the stored
        // value is exactly 1.
        if (PlayerPrefs.GetInt(s) == 1)
        {
            Nextbtn.SetActive(true);
        }
        else
        {
            Nextbtn.SetActive(false);

        }
        Debug.Log("selected_level" + l);
        PlayerPrefs.SetInt("Current_level", l);
        for (int i = 0; i < Buttons.Length; i++)
        {
            images[i].SetActive(false);
        }
        // l must be a valid index into images, or this line throws before any text is changed.
        images[l].SetActive(true);
        // For l = 3 the panel shows the 60-second task with "250 $" and "9.48  XP ..". Values
        // outside 0 to 9 leave the previous text in place.
        switch (l)
        {
            case 0:
                mission.text = "Hi!\nYour Mission is To take a Clear Head shot at the Zombie;";
                Reward.text = "100 $"+"\n"+"5  XP ..";
                break;
            case 1:
                mission.text = "Hi!\nSave all Civillins and kill all the Zombies;";
                Reward.text = "150 $"+"\n"+"5.56  XP ..";
                break;
            case 2:
                mission.text = "Hi!\nYour Mission is To Save all Civillins and kill all the Zombies;";
                Reward.text = "200 $"+"\n"+"7.1  XP ..";
                break;
            case 3:
                mission.text = "Hi!\nYou Have 60 Seconds to kill all the Zombies;";
                Reward.text ="250 $"+"\n"+ "9.48  XP ..";
                break;
            case 4:
                 mission.text = "Hi!\nSave Humans and kill all the Zombies;";
                Reward.text ="300 $"+"\n"+ "10.23  XP ..";
                break;
            case 5:
                 mission.text = "Hi!\nHut down All the Zombies in the City;";
                Reward.text ="350 $"+"\n"+ "23.11  XP ..";
                break;
            case 6:
                 mission.text = "Hi!\nYour Mission is To Save all Civillins and kill all the Zombies;";
                Reward.text ="400 $" +"\n"+ "35.56  XP ..";
                break;
            case 7:
                mission.text = "Hi!\nYour Mission is To Save all Civillins;";
                Reward.text ="450 $"+"\n"+ "45.56  XP ..";
                break;
            case 8:
                mission.text = "Hi!\nSave Humans From Zombies ; ";
                Reward.text ="500 $"+"\n"+ "76.56  XP ..";
                break;
            case 9:
                mission.text = "Hi!\nYou Have 60 Seconds to kill all the Zombies;";
                Reward.text ="550 $"+"\n"+"99.01  XP ..";
                break;
        }

    }
}
