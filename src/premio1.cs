/*
 * Draws one random prize when the object starts. escolha picks the kind of prize and premio picks
 * its amount. After a short delay, the checar coroutine adds premio to the matching PlayerPrefs
 * counter. Every frame, Update shows the amount, reloads the three stored totals and activates the
 * prize object at index escolha.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class premio1 : MonoBehaviour {

	public int amarelo;
	public int verde;
	public int moeda;
	public int escolha;
	public int premio;
	public Text valor1;

	public GameObject[] premiocerto;

	// Use this for initialization
	void Start () {

		// The maximum is exclusive for ints, so escolha is always 0 to 5.
		escolha = Random.Range (0, 6);

		if (escolha == 0) {
			
			// Gives 1 or 2.
			premio = Random.Range(1,3);
			StartCoroutine(checar());

		}


		if (escolha == 5) {


			// Gives 1 to 3.
			premio = Random.Range(1,4);
			StartCoroutine(checar());

		}

		if (escolha == 6) {
			
			premio = Random.Range (1, 4);
			StartCoroutine (checar ());

		}

		if (escolha == 1) {
			
			premio = Random.Range(1,3);
			StartCoroutine(checar());
		}
	
	if (escolha == 2) {
			// Gives 1 to 29.
			premio = Random.Range (1, 30);

			StartCoroutine (checar ());

	
	}
	
	if (escolha == 3) {
			premio = Random.Range (1, 30);

			StartCoroutine (checar ());
	}
	
	if (escolha == 4) {
			premio = Random.Range (1, 30);

			StartCoroutine (checar ());

	}
	

}

IEnumerator checar(){
	
	// The delay gives Update time to load the stored totals into the fields, so the prize adds to
	// the saved count rather than to zero.
	yield return new WaitForSeconds(0.1f);
		if (escolha == 5) {
			

			verde = verde + premio;
			PlayerPrefs.SetInt ("ticket_verde", verde);
			
		} 
	

	
	// Values 0 and 1 add to ticket_amarelo, 5 to ticket_verde, and 2 to 4 to moeda.
	if (escolha == 0) {
			amarelo = amarelo + premio;
			PlayerPrefs.SetInt ("ticket_amarelo", amarelo);
		}
	
		if (escolha == 1) {
			amarelo = amarelo + premio;
			PlayerPrefs.SetInt ("ticket_amarelo", amarelo);
		}
	
		if (escolha == 6) {
			verde = verde + premio;
			PlayerPrefs.SetInt ("ticket_verde", verde);
	}
	
	
	
		if (escolha == 2) {
		moeda = moeda + premio;
			PlayerPrefs.SetInt ("moeda", moeda);
	
	
	}
	
	if (escolha == 3) {
		moeda = moeda + premio;
			PlayerPrefs.SetInt ("moeda", moeda);

		
	}
	
	if (escolha == 4) {
		moeda = moeda + premio;
			PlayerPrefs.SetInt ("moeda", moeda);
		

	}
	

}
	
	
	// Update is called once per frame
	void Update () {

		valor1.text = "+ " + premio.ToString ();
	
		moeda = PlayerPrefs.GetInt ("moeda");
			verde = PlayerPrefs.GetInt ("ticket_verde");
			amarelo = PlayerPrefs.GetInt ("ticket_amarelo");

		// premiocerto needs at least six entries, one for each possible escolha.
		premiocerto [escolha].SetActive (true);
	}
}
