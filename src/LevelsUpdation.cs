/*
 * On each enable, makes buttons 0 through the stored "unlock" value interactable, stopping at the
 * array's length: an "unlock" of 2 enables buttons 0, 1 and 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelsUpdation : MonoBehaviour
{ 
	public GameObject[] levelButtons;

	void OnEnable()
	{
		for (int i = 0; i <= PlayerPrefs.GetInt("unlock", 0) && i < levelButtons.Length; i++)
		{
			levelButtons[i].GetComponent<Button>().interactable = true;
		}

	}

	void Start()
	{

	}

	void Update()
	{

	}



}
