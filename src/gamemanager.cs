/*
 * Runs a word game in which the player must type a word from a list that contains a short fragment
 * cut from a randomly chosen list word. Start loads the list from a text asset, makechallenge
 * picks the word and fragment, and checkword tests both input fields against the list and scores
 * the chill and arcade modes, which share one fragment. Update counts the clock down, and while
 * startChallengemodebool is set it ends the round at zero and starts a new one. Best scores and
 * the learned-word count are saved through PlayerPrefs, and screens are switched by toggling
 * theTween entries by index.
 */
using System;
using System.Timers;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;




public class gamemanager : MonoBehaviour
{
	
	
	

	

	public GameObject countdownslut;
	public GameObject countdownslut1;
	public TextAsset textFile;



	

	private string texta;
	/// <summary>
	/// Filled by Start and read by checkword and makechallenge, so neither may run before Start.
	/// </summary>
	private string[] Lines; // wordDatabase

    public float Timer;

    public Text TimerDisplay;
	/// <summary>
	/// requiredcomb is the chosen word and sub is the fragment cut from it; a typed word counts
	/// only if it is in Lines and contains sub.
	/// </summary>
	public string requiredcomb;
	public string sub;

	public Text DISPLAYCHALLENGE;
	public Text DISPLAYCHALLENGE1;

		public string savedword;
		public int scorechill = 0;
		public int scorearcade = 0;
		public Text scoreText;
	public Text scoreText1;
	public Text Answertext;

	public InputField requiredword;
	public InputField requiredword1;

	public bool start;
	public int ChillmodeHS;
	public int ArcademodeHS;

	/// <summary>
	/// Each screen is addressed by a fixed array index, so the inspector array must be at least 19
	/// long.
	/// </summary>
	public EasyTween[] theTween;

	public Text displayhighscorechill;
	public Text displayhighscoreArcade;
	public bool startChallengemodebool;

	public int wordsLEARNED;

	public Text HSDISPLAYCHILL;
	public Text HSDISPLAYARCADE;
	public Text HSDISPLAYWORDS;


	public bool gameover;
	

    void Start()
    {
		wordsLEARNED = 0;
		texta = textFile.text;
		// Entries are separated by the two-character sequence "/n", not by line breaks, so the
		// asset must use that separator.
		Lines = textFile.text.Split(new string[] { "/n" }, System.StringSplitOptions.None);
		// Runs against the input fields as they are at load time, and sets start.
		checkword();
		ChillmodeHS = PlayerPrefs.GetInt("highscorechill");
		ArcademodeHS= PlayerPrefs.GetInt("highscoreArcade");
		wordsLEARNED = PlayerPrefs.GetInt("words");
		HSDISPLAYCHILL.text = ChillmodeHS.ToString();
		HSDISPLAYARCADE.text = ArcademodeHS.ToString();
		HSDISPLAYWORDS.text = wordsLEARNED.ToString();
	}

	// Update is called once per frame


	void Update()
    {
		Answertext.text = requiredcomb;
        // The clock is only lowered while it is non-zero, so at zero it stays put until a mode
        // sets it again.
        if (Timer != 0)
        {
            Timer = Timer - Time.deltaTime;
        }
        if (Timer <= 0)
        {
            Timer = 0;
			gameover = true;
		}
		// Reaching 0 in challenge mode resets the arcade score, counts the shown word as learned
		// and saves that count, then restarts the clock at 20 seconds with a new challenge.
		if(Timer == 0 && startChallengemodebool==true && gameover==true) { 
				
				scorearcade = 0;
				scoreText1.text = "0";
		MNPopup popup = new MNPopup("Game Over","the word you were looking for is: " + requiredcomb);
			popup.AddAction("Learned",  delegate ()
			{
			});
			popup.AddDismissListener(delegate ()
			{
				// This is a basic delegate callback for the popup to be dismissed
				Debug.Log("dismiss listener");
			});
			popup.Show();
			// A timed-out word counts as learned whether or not the popup's Learned action is
			// pressed.
			wordsLEARNED++;
			PlayerPrefs.SetInt("words", wordsLEARNED);
			gameover = false;
			Timer = 20;
			makechallenge();
		}

			
		TimerDisplay.text = "Time:" + Timer.ToString("00.00");

		    // Best scores are raised here every frame; checkword saves the best score reached after
		    // a correct answer.
		    if(scorechill > ChillmodeHS)
			{
			ChillmodeHS = scorechill;
          
        }
        if(scorearcade > ArcademodeHS)
			{
			ArcademodeHS = scorearcade;
		}
		displayhighscorechill.text = ChillmodeHS.ToString();
		displayhighscoreArcade.text = ArcademodeHS.ToString();
	}
	public void checkword()
	{
		start = true;
		foreach (string line in Lines)
		{
			
			// A correct chill answer clears the field and saves the higher of the stored best and
			// the current score. A typed word that is in the list but lacks sub only clears the
			// field. Words not in the list leave the field unchanged.
			if (requiredword.text == line)
			{
				if(line.Contains(sub)==true)
				{
					makechallenge();
					scorechill = scorechill + 1;
					scoreText.text = scorechill.ToString();

					displayhighscorechill.text = ChillmodeHS.ToString();

					Debug.Log("correct");
					
					requiredword.text = string.Empty;
					PlayerPrefs.SetInt("highscorechill", Math.Max(ChillmodeHS, scorechill));
					


				}

				
				
                else {
						Debug.Log("false");
						requiredword.text = string.Empty;
					}

            }
            if (requiredword1.text == line)
			{
				if (line.Contains(sub) == true)
				{
					// Arcade answers earn 4 more seconds. For example, with 3.5 s left the clock
					// goes to 7.5 s.
					Timer = Timer + 4;
					makechallenge();
					scorearcade = scorearcade + 1;

					displayhighscoreArcade.text = ArcademodeHS.ToString();
					scoreText1.text = scorearcade.ToString();

					requiredword1.text = string.Empty;
					PlayerPrefs.SetInt("highscoreArcade", Math.Max(ArcademodeHS, scorearcade));



				}
				else
				{
					requiredword1.text = string.Empty;
				}

			}


		}
	}
	public void makechallenge()
	{
		// Random.Range with ints excludes the upper bound, so the chosen index is 1 to Length-1
		// and entry 0 is never used.
		requiredcomb = Lines[UnityEngine.Random.Range(1,Lines.Length)];
		// For "planet" (length 6), Range(1, 4) gives a fragment length of 1 to 3. With length 2,
		// the start index comes from Range(1, 5), so it is 1 to 4. The fragment never starts at
		// the first letter and always ends within the word.
		int subLength = UnityEngine.Random.Range(1, Math.Min(4, requiredcomb.Length));
		int randomIndex = UnityEngine.Random.Range(1, requiredcomb.Length - (subLength - 1));
		sub = requiredcomb.Substring(randomIndex, subLength);
		DISPLAYCHALLENGE.text = sub;
		DISPLAYCHALLENGE1.text = sub;

	}

	public void startgame()
    {
		theTween[2].OpenCloseObjectAnimation();
		theTween[3].OpenCloseObjectAnimation();
		makechallenge();
        // Chill mode also starts the clock, but the timeout in Update only acts while
        // startChallengemodebool is set.
        Timer = 10f;
	}

    
    public void gobacktomenu()
	{
		theTween[2].OpenCloseObjectAnimation();
		theTween[3].OpenCloseObjectAnimation();
		scorechill = 0;
		scoreText.text = "0";
	}
	public void quitthegame()
	{
		Application.Quit();

	}
	public void startChallengemode()
	{
		
		theTween[8].OpenCloseObjectAnimation();
		theTween[3].OpenCloseObjectAnimation();
		makechallenge();
		Timer = 10f;
		// Only exitchallengemode clears the challenge flag. gobacktomenu1 toggles the same panels
		// and leaves the flag set.
		scorearcade = 0;
		scoreText1.text = "0";
		startChallengemodebool = true;
	}
	public void exitchallengemode()
	{
		theTween[8].OpenCloseObjectAnimation();
		theTween[3].OpenCloseObjectAnimation();
		startChallengemodebool = false;
	}
	public void gobacktomenu1()
	{
		theTween[8].OpenCloseObjectAnimation();
		theTween[3].OpenCloseObjectAnimation();

	}
	public void showmehowtoplay()
	{
		theTween[13].OpenCloseObjectAnimation();
	}
	/// <summary>
	/// Values are re-read from PlayerPrefs so saves made during play appear.
	/// </summary>
	public void showmeProgress()
	{
		HSDISPLAYCHILL.text = PlayerPrefs.GetInt("highscorechill").ToString();
		HSDISPLAYARCADE.text = PlayerPrefs.GetInt("highscoreArcade").ToString();
		HSDISPLAYWORDS.text = PlayerPrefs.GetInt("words").ToString();
		theTween[14].OpenCloseObjectAnimation();
	}
	public void Presssttings()
	{
		theTween[15].OpenCloseObjectAnimation();
		theTween[16].OpenCloseObjectAnimation();
		theTween[17].OpenCloseObjectAnimation();
	}
	public void PlayQUITANIMATION()
	{
		theTween[18].OpenCloseObjectAnimation();
    }
	/// <summary>
	/// Shows a notice popup only and changes no game state.
	/// </summary>
	public void Temporarychallengemode()
	{
		MNPopup popup = new MNPopup("not available", "This mode is in developement please stay tuned");
		popup.AddAction("Ok", delegate ()
		{
			Debug.Log("Ok action callback");
		});
		popup.AddDismissListener(delegate ()
		{
			// This is a basic delegate callback for the popup to be dismissed
			Debug.Log("dismiss listener");
		});
		popup.Show();
	}



}
