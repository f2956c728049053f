/*
 * Shows palavra_brasil when the stored idioma is 1 and palavra_usa when it is 0, checking at start
 * and again every frame.
 */
using UnityEngine;


public class tradutor2 : MonoBehaviour {

	public GameObject palavra_brasil;
	public GameObject palavra_usa;


public int idioma;

	// Use this for initialization
	void Start () {
	idioma = PlayerPrefs.GetInt ("idioma");

		if (idioma == 1) {

			palavra_usa.SetActive (false);
			palavra_brasil.SetActive (true);

		}

		if (idioma == 0) {

			palavra_brasil.SetActive (false);
			palavra_usa.SetActive (true);

		}
	
	
	
	}
	



	void Update () {
		// Rereading each frame picks up a language change saved elsewhere, and any other value
		// leaves both objects as they are.
		idioma = PlayerPrefs.GetInt ("idioma");

		if (idioma == 1) {
			
			palavra_usa.SetActive (false);
			palavra_brasil.SetActive (true);
			
		}
		
		if (idioma == 0) {
			
			palavra_brasil.SetActive (false);
			palavra_usa.SetActive (true);
			
		}
	
	
	}
}
