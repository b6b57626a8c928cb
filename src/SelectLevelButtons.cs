/*
 * Sets up one level-select button whose GameObject name is its level number. It reads the saved
 * PlayerPrefs value "Level"+number to lock the button, show stars or play a highlight animation.
 * Clicking an unlocked button loads the "Loading" scene additively.
 */
using System;
using UnityEngine;
using UnityEngine.UI; 

public class SelectLevelButtons : MonoBehaviour 
{
	public Sprite star;
	public Sprite noStar;
	public Sprite lockIcon;

	public Image star1;
	public Image star2;
	public Image star3;

	public GameObject locksprite;

	public GameObject text;
	
	private Animator _anim;
	[HideInInspector]
	public int myButtonNumber = 1;

    Button thisButton;

    public bool isNight = false;


	void TaskOnClick()
	{
        Application.LoadLevelAdditive("Loading");
	}

	void Start () 
	{
		GetComponent<Button> ().onClick.AddListener (TaskOnClick);
		
		// Throws if the object name is not a whole number in Int16 range.
		myButtonNumber = Convert.ToInt16 (gameObject.name);
		_anim = GetComponent<Animator> ();
        
		// A missing key reads as 0, meaning locked; level 1 is exempt so play can always start.
		if (PlayerPrefs.GetInt("Level"+myButtonNumber)==0 && myButtonNumber!=1)
		{
			GetComponent<Button>().interactable=false;
			star2.gameObject.SetActive(false);
			star1.gameObject.SetActive(false);
			star3.gameObject.SetActive(false);
			text.SetActive(false);
			locksprite.SetActive(true);
		}
		else
		{
			locksprite.SetActive(false);
		}


		// The saved value is stars plus one: 4 fills three stars, 2 fills one, and 1 means
		// unlocked but not yet starred.
		if(PlayerPrefs.GetInt("Level"+myButtonNumber)==4)
		{
			star1.sprite = star;
			star2.sprite = star;
			star3.sprite = star;
			text.SetActive(true);
			locksprite.SetActive(false);

		}
		else if(PlayerPrefs.GetInt("Level"+myButtonNumber)==3)
		{
			star1.sprite = star;
			star2.sprite = star;
			text.SetActive(true);
			locksprite.SetActive(false);
		}
		else if(PlayerPrefs.GetInt("Level"+myButtonNumber)==2)
		{
			star1.sprite = star;
			text.SetActive(true);
			locksprite.SetActive(false);

		}
		else if(PlayerPrefs.GetInt("Level"+myButtonNumber)==1)
		{
			_anim.Play("pingpong");
		}

	}
	
	void OnEnable()
	{

		_anim = GetComponent<Animator> ();
		myButtonNumber = Convert.ToInt16 (gameObject.name);
		// Runs on every enable, so the pingpong highlight restarts each time the menu is shown
		// again.
		if(PlayerPrefs.GetInt("Level"+myButtonNumber)==1)
		{
			_anim.Play("pingpong");
		}

	}
	



}
