/*
 * Seeds fixed per-character geyser and power-up totals into player preferences at startup,
 * overwriting any stored values; the per-frame hook is empty.
 */
using UnityEngine;

public class AddPlayerPrefs : MonoBehaviour
{
//For Testing Achievements
    
	void Start ()
    {
            PlayerPrefs.SetInt("CHARGEYS1" , 16);
            PlayerPrefs.SetInt("CHARGEYS2" , 8);
            PlayerPrefs.SetInt("CHARGEYS3" , 3);

            PlayerPrefs.SetInt("CHARPUPS1" , 42);
            PlayerPrefs.SetInt("CHARPUPS2" , 12);
            PlayerPrefs.SetInt("CHARPUPS3" , 3);    
	}
	
	void Update ()
    {
		
	}
}
