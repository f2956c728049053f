/*
 * Moves a 2D rigidbody horizontally and plays the matching animation on the selected character,
 * both taken from PlayerPrefs every frame. "hero" chooses which character object and Animation are
 * used, and "anima" chooses a state, each with its own clip and horizontal speed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class movimento_Player : MonoBehaviour
{
    //parte da NPC
    public GameObject corre;

    /// <summary>
    /// Indexed directly by the "hero" key. A stored value outside the array's range throws in
    /// Update.
    /// </summary>
    public GameObject[] heroi_obj;
//  0 = rastafear
//  1 = tigre
// 2 = princesa
//3 = rato
//4 = panda

    //velocidade pulo no circulo npc
    public float moveSpeed;

    private Rigidbody2D myRigi;

    public Animation[] boneco;

    public int anima;

    public int hero;

    // Start is called before the first frame update
    void Start()
    {
        myRigi = GetComponent<Rigidbody2D>();
        moveSpeed = 0f;
        PlayerPrefs.SetInt("anima",0);
    }

    // Update is called once per frame
    void Update()
    {
        hero = PlayerPrefs.GetInt("hero");
        anima = PlayerPrefs.GetInt("anima");

        // Activates the chosen character every frame. Nothing in this class deactivates the
        // others.
        heroi_obj[hero].SetActive(true);

        // States 0 to 3 set the speed and clip, and only state 1 shows corre. Any other value
        // outside 0 to 4 keeps the last speed.
        if(anima!=4){
                        if(anima==0){
                            boneco[hero].GetComponent<Animation>().Play("b_idle");
                            moveSpeed = 0f;
                            corre.SetActive(false);
                        } 
                        if(anima==1){
                            moveSpeed = 4f;
                            boneco[hero].GetComponent<Animation>().Play("b_run");
                            boneco[hero].GetComponent<Animation>()["b_run"].speed = 2f;
                            corre.SetActive(true);
                        } 
                        if(anima==2){
                            moveSpeed = 3f;
                            boneco[hero].GetComponent<Animation>().Play("b_pulo");
                            corre.SetActive(false);
                        } 
                        if(anima==3){
                            moveSpeed = 2f;
                            boneco[hero].GetComponent<Animation>().Play("b_rodopiar");
                            corre.SetActive(false);
                        } 
        }
       
        if(anima==4){
                moveSpeed = 0f;
                boneco[hero].GetComponent<Animation>().Play("b_vitoria");
                corre.SetActive(false);
        } 

        

         // Replaces only the horizontal velocity and keeps the vertical part, so gravity and jumps
         // still act.
         myRigi.velocity = new Vector2(moveSpeed, myRigi.velocity.y);

    }
}
