/*
 * Drives a level-select and shop menu whose state lives almost entirely in PlayerPrefs. Each
 * frame, Update reads the current level name, currencies, unlock flag, warning flag and panel
 * selector from PlayerPrefs, then shows or hides panels and fills the text fields. Button handlers
 * such as comprar_amarelo, comprar_verde, correr and the close methods write back to the same
 * keys, and the next Update picks up the change. correr either launches the selected level
 * directly or first spends yellow tickets to unlock it, then loads the level through a short
 * coroutine. The level name picks a numeric index, and that index sets the unlock price and the
 * per-level save keys.
 */
namespace MoreMountains.CorgiEngine
{
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.SceneManagement;
    using UnityEngine.UI;
    using MoreMountains.Tools;

    public class gerenciar_menu : MonoBehaviour
    {
        public GameObject loja;
        public GameObject loja_ticket;
        public GameObject loja_hero;

        public AudioSource click;

        /// <summary>
        /// In-memory copies of the currencies, overwritten from the "moeda", "ticket_verde" and
        /// "ticket_amarelo" keys every frame. A change that is not also written to PlayerPrefs is
        /// lost on the next Update.
        /// </summary>
        public int moeda;
        public int ticket_verde;
        public int ticket_amarelo;

        /// <summary>
        /// Overwritten every frame from the "levelname1" key. It selects the level index in Update
        /// and is the name passed to GotoLevel.
        /// </summary>
        public string LevelName;
        public Text moeda1tx;
        public Text ticket_verde1tx;
        public Text ticket_amarelo1tx;

        public GameObject telaidioma;

        public Text valordesbloqueiolevel;
        public Text leveldesbloqueado;

        public GameObject telanivelbloqueado;
        public GameObject telanivelivre;

        /// <summary>
        /// Best coin count saved for the current level under "recorde_moeda" followed by the index,
        /// for example "recorde_moeda3" when atual is 3.
        /// </summary>
        public int recordemoedalevel;
        public Text recordemoedaleveltx;

        /// <summary>
        /// Panel selector copied from the "abretela" key: 1 shows telanivelivre, 2 shows
        /// telanivelbloqueado, and any other value, including the default 0, hides both.
        /// </summary>
        public int abretela;

        public Text levelname1;
        public Text levelname2;

        /// <summary>
        /// Unlock flag for the current level, read from "liberado" plus the index. Only the value 2
        /// counts as unlocked, and a missing key reads as 0, so every level starts locked.
        /// </summary>
        public int liberado;

        public AudioSource sombuy;

        public GameObject aviso1;
        /// <summary>
        /// Copied from the "aviso" key each frame. The purchase methods set it to 2 when coins run
        /// short, and that value turns on aviso1.
        /// </summary>
        public int aviso;

        /// <summary>
        /// Language selector from the "idioma" key. 0 gives the English unlock text and 1 the
        /// Portuguese text; any other value leaves leveldesbloqueado unchanged.
        /// </summary>
        public int idioma;

        // Start is called before the first frame update
        void Start()
        {
            // Clears the panel selector on load, so neither level panel opens from a value left
            // over from an earlier session.
            PlayerPrefs.SetInt("abretela", 0);

        }

        /// <summary>
        /// Hides the shop root. chamar_loja opens it again, and the shop's sub-panels keep their
        /// last state.
        /// </summary>
        public void fechar(){
            loja.SetActive(false);
            click.GetComponent<AudioSource>().Play();
        }
        public void chamar_idioma(){
            click.GetComponent<AudioSource>().Play(); 
            telaidioma.SetActive(true);
        }
        public void chamar_loja(){
            click.GetComponent<AudioSource>().Play();
            loja.SetActive(true);
        }

        //se a tela for aberta, permite fecha-la
        public void fechartela(){
            click.GetComponent<AudioSource>().Play();
            PlayerPrefs.SetInt("abretela", 0);
            
        }

        /// <summary>
        /// Unlike fechartela, this also clears "aviso", which lets Update hide the warning panel
        /// aviso1 on the next frame.
        /// </summary>
        public void fechartela2(){
            click.GetComponent<AudioSource>().Play();
            PlayerPrefs.SetInt("aviso", 0);
            PlayerPrefs.SetInt("abretela", 0);
            
        }

        //quando toca mesmo para rodar
        public void correr(){
            // An unlocked level starts at no cost. liberado is not changed here, so the locked
            // branch below cannot also run in the same call.
            if(liberado==2){//se for 2 = sem o Cadeado
                PlayerPrefs.SetInt("abretela",0);
                StartCoroutine(start1());
            }
            // A locked level needs at least precoticket yellow tickets. With fewer tickets nothing
            // happens, and no warning flag is set. Example: atual 5 gives a price of 20, so 19
            // tickets do nothing.
            if(liberado!=2 && ticket_amarelo>=precoticket){//se for diferente de dois = Cadeado
                PlayerPrefs.SetInt("abretela",0);
                StartCoroutine(start1());
                // The coroutine only starts the load after a 0.1 second wait, so the deduction and
                // the saves below still finish first.
                ticket_amarelo = ticket_amarelo - precoticket;
                PlayerPrefs.SetInt("ticket_amarelo", ticket_amarelo);
                // Marks the level as permanently unlocked, so later calls take the free branch
                // above. The index used is the one set by the most recent Update.
                PlayerPrefs.SetInt("liberado"+atual, 2);
            }
            
        }

        //comprar os consumiveis na loja
        public void comprar_amarelo(){
            // A yellow ticket costs 100 coins. Both new totals go to PlayerPrefs at once, because
            // Update reloads them from there on the next frame.
            if(moeda >= 100){
                sombuy.GetComponent<AudioSource>().Play();
                moeda = moeda - 100;
                PlayerPrefs.SetInt("moeda", moeda);

                ticket_amarelo = ticket_amarelo + 1;
                PlayerPrefs.SetInt("ticket_amarelo", ticket_amarelo);
            }else{
               // Raises the warning flag only. Update shows aviso1 and keeps it visible until
               // fechartela2 clears the key.
               PlayerPrefs.SetInt("aviso",2);
            }
        
        }

        public void comprar_verde(){
            // Same flow as comprar_amarelo, but a green ticket costs 1000 coins.
            if(moeda >= 1000){
                sombuy.GetComponent<AudioSource>().Play();
                moeda = moeda - 1000;
                PlayerPrefs.SetInt("moeda", moeda);

                ticket_verde = ticket_verde + 1;
                PlayerPrefs.SetInt("ticket_verde", ticket_verde);
            }else{
               PlayerPrefs.SetInt("aviso",2);
            }
        }

        //parte loja
        public void chamarhero()
        {
            // chamarhero and chamarticket each turn one shop tab on and the other off, so at most
            // one of the two is visible after either call.
            loja_hero.SetActive(true);
            loja_ticket.SetActive(false);
            click.GetComponent<AudioSource>().Play();
        }

        public void chamarticket()
        {
            loja_hero.SetActive(false);
            loja_ticket.SetActive(true);
            click.GetComponent<AudioSource>().Play();
        }

        /// <summary>
        /// Waits 0.1 seconds before loading, which gives the button sound time to start. It uses
        /// whatever LevelName holds when the wait ends.
        /// </summary>
        IEnumerator start1()    {
                yield return new WaitForSeconds(0.1f);
               // Loads the level through the LevelManager singleton instance. There must be one in
               // the scene, and the name must match a level it can open.
               MoreMountains.Tools.Singleton<LevelManager>.Instance.GotoLevel(LevelName);
        }

        //variaveis saber qual level é 
        public int atual;
        public int level;
        /// <summary>
        /// anti is the index minus one and is shown as the level that must be cleared; precoticket
        /// is four tickets per index. Both are recalculated every frame.
        /// </summary>
        public int anti;
        public int precoticket;

        // Update is called once per frame
        void Update()
        {
            // Reads the flag before atual is reassigned further down. When the selected level
            // changes, this flag, precoticket and anti all reflect the previous index for one
            // frame.
            liberado = PlayerPrefs.GetInt("liberado"+atual);

            aviso = PlayerPrefs.GetInt("aviso");
            // Read every frame but not used anywhere else in this class.
            level = PlayerPrefs.GetInt("level1");

            // Only the exact value 2 shows the warning, so clearing the key to 0 hides it.
            if(aviso == 2){
                aviso1.SetActive(true);
            }else{
                aviso1.SetActive(false);
            }
        
            levelname1.text = LevelName;
            levelname2.text = LevelName;

            // Example: atual 3 gives anti 2 and precoticket 12, and the locked panel shows
            // "Unlocked Level 2" and "Tickets 12/<yellow tickets>".
            anti = atual - 1;
            precoticket = 4 * atual;

            //quando for aberta a tela
            if(abretela==1){
                telanivelivre.SetActive(true);
            }else{
                telanivelivre.SetActive(false);
            }
            // These two checks use abretela from the previous frame, because the fresh value is
            // read just below. A panel therefore opens or closes one frame after the key changes.
            if(abretela==2){
                telanivelbloqueado.SetActive(true);
            }else{
                telanivelbloqueado.SetActive(false);
            }
            
            //abre Tela na variavel 1
            abretela = PlayerPrefs.GetInt("abretela");
          
         

            //verificar o Idioma 0 = ingles // 1 = portugues
            idioma = PlayerPrefs.GetInt("idioma");

            //pegar qual level é
            LevelName = PlayerPrefs.GetString("levelname1");

            //pegar os Consumiveis
            ticket_amarelo = PlayerPrefs.GetInt("ticket_amarelo");
            // Reloaded every frame, so any outside change to these keys appears in the shop texts
            // right away.
            ticket_verde = PlayerPrefs.GetInt("ticket_verde");
            moeda = PlayerPrefs.GetInt("moeda");

            //recorde moedas no Level
            recordemoedalevel = PlayerPrefs.GetInt("recorde_moeda"+atual);
            // Shows 0 when no record is stored for this index.
            recordemoedaleveltx.text = recordemoedalevel.ToString();
            
            //mostrar os valores na loja
            moeda1tx.text = moeda.ToString();
            ticket_amarelo1tx.text = ticket_amarelo.ToString();
            ticket_verde1tx.text = ticket_verde.ToString();
            
            //fixar verificador de qual Level = atual

            if(LevelName=="World 1 - 1"){
                // The first entry gives anti 0 and a price of 4 tickets.
                atual = 1;
                if(abretela==1){
                    //nada
                }
                // The abretela==1 branches do nothing. The free panel is only toggled above, and
                // these texts are written only for the locked panel.
                if(abretela==2){

                    // The price comes from precoticket as computed before this assignment, so it
                    // may still belong to the previous level for one frame.
                    valordesbloqueiolevel.text = "Tickets "+precoticket.ToString()+"/"+ticket_amarelo.ToString();

                    // Each language check writes the same text field, and only 0 and 1 are
                    // handled.
                    if(idioma==0){
                        leveldesbloqueado.text = "Unlocked Level "+anti.ToString();
                    }
                    if(idioma==1){
                        leveldesbloqueado.text = "Desbloqueado Level "+anti.ToString();
                    }

                }
                
                } 
            
            if(LevelName=="World 1 - 2"){
                atual = 2;
                if(abretela==1){
                    //nada
                }
                if(abretela==2){

                    valordesbloqueiolevel.text = "Tickets "+precoticket.ToString()+"/"+ticket_amarelo.ToString();

                    if(idioma==0){
                        leveldesbloqueado.text = "Unlocked Level "+anti.ToString();
                    }
                    if(idioma==1){
                        leveldesbloqueado.text = "Desbloqueado Level "+anti.ToString();
                    }

                }
                } 
            if(LevelName=="World 1 - 3"){
                atual = 3;
                if(abretela==1){
                    //nada
                }
                if(abretela==2){

                    valordesbloqueiolevel.text = "Tickets "+precoticket.ToString()+"/"+ticket_amarelo.ToString();

                    if(idioma==0){
                        leveldesbloqueado.text = "Unlocked Level "+anti.ToString();
                    }
                    if(idioma==1){
                        leveldesbloqueado.text = "Desbloqueado Level "+anti.ToString();
                    }

                }
                } 
            if(LevelName=="World 1 - 4"){
                atual = 4;
                if(abretela==1){
                    
                }
                if(abretela==2){

                    valordesbloqueiolevel.text = "Tickets "+precoticket.ToString()+"/"+ticket_amarelo.ToString();

                    if(idioma==0){
                        leveldesbloqueado.text = "Unlocked Level "+anti.ToString();
                    }
                    if(idioma==1){
                        leveldesbloqueado.text = "Desbloqueado Level "+anti.ToString();
                    }

                }
                } 
            if(LevelName=="World 1 - 5"){
                atual = 5;
                if(abretela==1){
                    
                }
                if(abretela==2){

                    valordesbloqueiolevel.text = "Tickets "+precoticket.ToString()+"/"+ticket_amarelo.ToString();

                    if(idioma==0){
                        leveldesbloqueado.text = "Unlocked Level "+anti.ToString();
                    }
                    if(idioma==1){
                        leveldesbloqueado.text = "Desbloqueado Level "+anti.ToString();
                    }

                }
                } 
            if(LevelName=="World 1 - 6"){
                atual = 6;
                if(abretela==1){
                    
                }
                if(abretela==2){

                    valordesbloqueiolevel.text = "Tickets "+precoticket.ToString()+"/"+ticket_amarelo.ToString();

                    if(idioma==0){
                        leveldesbloqueado.text = "Unlocked Level "+anti.ToString();
                    }
                    if(idioma==1){
                        leveldesbloqueado.text = "Desbloqueado Level "+anti.ToString();
                    }

                }
                } 
            if(LevelName=="World 1 - 7"){
                atual = 7;
                if(abretela==1){
                    
                }
                if(abretela==2){

                    valordesbloqueiolevel.text = "Tickets "+precoticket.ToString()+"/"+ticket_amarelo.ToString();

                    if(idioma==0){
                        leveldesbloqueado.text = "Unlocked Level "+anti.ToString();
                    }
                    if(idioma==1){
                        leveldesbloqueado.text = "Desbloqueado Level "+anti.ToString();
                    }

                }
                } 
            if(LevelName=="World 1 - 8"){
                atual = 8;
                if(abretela==1){
                    
                }
                if(abretela==2){

                    valordesbloqueiolevel.text = "Tickets "+precoticket.ToString()+"/"+ticket_amarelo.ToString();

                    if(idioma==0){
                        leveldesbloqueado.text = "Unlocked Level "+anti.ToString();
                    }
                    if(idioma==1){
                        leveldesbloqueado.text = "Desbloqueado Level "+anti.ToString();
                    }

                }
                } 
            if(LevelName=="World 1 - 9"){
                atual = 9;
                if(abretela==1){
                    
                }
                if(abretela==2){

                    valordesbloqueiolevel.text = "Tickets "+precoticket.ToString()+"/"+ticket_amarelo.ToString();

                    if(idioma==0){
                        leveldesbloqueado.text = "Unlocked Level "+anti.ToString();
                    }
                    if(idioma==1){
                        leveldesbloqueado.text = "Desbloqueado Level "+anti.ToString();
                    }

                }
                } 
            // The second world carries the numbering on, so "World 2 - 1" is index 10: price 40
            // tickets, message level 9.
            if(LevelName=="World 2 - 1"){
                atual = 10;
                if(abretela==1){
                    
                }
                if(abretela==2){

                    valordesbloqueiolevel.text = "Tickets "+precoticket.ToString()+"/"+ticket_amarelo.ToString();

                    if(idioma==0){
                        leveldesbloqueado.text = "Unlocked Level "+anti.ToString();
                    }
                    if(idioma==1){
                        leveldesbloqueado.text = "Desbloqueado Level "+anti.ToString();
                    }

                }
                } 
            if(LevelName=="World 2 - 2"){
                atual = 11;
                if(abretela==1){
                    
                }
                if(abretela==2){

                    valordesbloqueiolevel.text = "Tickets "+precoticket.ToString()+"/"+ticket_amarelo.ToString();

                    if(idioma==0){
                        leveldesbloqueado.text = "Unlocked Level "+anti.ToString();
                    }
                    if(idioma==1){
                        leveldesbloqueado.text = "Desbloqueado Level "+anti.ToString();
                    }

                }
                } 
            if(LevelName=="World 2 - 3"){
                atual = 12;
                if(abretela==1){
                    
                }
                if(abretela==2){

                    valordesbloqueiolevel.text = "Tickets "+precoticket.ToString()+"/"+ticket_amarelo.ToString();

                    if(idioma==0){
                        leveldesbloqueado.text = "Unlocked Level "+anti.ToString();
                    }
                    if(idioma==1){
                        leveldesbloqueado.text = "Desbloqueado Level "+anti.ToString();
                    }

                }
                } 
            // The indexes run on across worlds of different sizes: world 2 has three entries, so
            // world 3 starts at 13.
            if(LevelName=="World 3 - 1"){
                atual = 13;
                if(abretela==1){
                    
                }
                if(abretela==2){

                    valordesbloqueiolevel.text = "Tickets "+precoticket.ToString()+"/"+ticket_amarelo.ToString();

                    if(idioma==0){
                        leveldesbloqueado.text = "Unlocked Level "+anti.ToString();
                    }
                    if(idioma==1){
                        leveldesbloqueado.text = "Desbloqueado Level "+anti.ToString();
                    }

                }
                } 
            if(LevelName=="World 3 - 2"){
                atual = 14;
                if(abretela==1){
                    
                }
                if(abretela==2){

                    valordesbloqueiolevel.text = "Tickets "+precoticket.ToString()+"/"+ticket_amarelo.ToString();

                    if(idioma==0){
                        leveldesbloqueado.text = "Unlocked Level "+anti.ToString();
                    }
                    if(idioma==1){
                        leveldesbloqueado.text = "Desbloqueado Level "+anti.ToString();
                    }

                }
                } 
            if(LevelName=="World 3 - 3"){
                atual = 15;
                if(abretela==1){
                    
                }
                if(abretela==2){

                    valordesbloqueiolevel.text = "Tickets "+precoticket.ToString()+"/"+ticket_amarelo.ToString();

                    if(idioma==0){
                        leveldesbloqueado.text = "Unlocked Level "+anti.ToString();
                    }
                    if(idioma==1){
                        leveldesbloqueado.text = "Desbloqueado Level "+anti.ToString();
                    }

                }
                } 
            if(LevelName=="World 3 - 4"){
                atual = 16;
                if(abretela==1){
                    
                }
                if(abretela==2){

                    valordesbloqueiolevel.text = "Tickets "+precoticket.ToString()+"/"+ticket_amarelo.ToString();

                    if(idioma==0){
                        leveldesbloqueado.text = "Unlocked Level "+anti.ToString();
                    }
                    if(idioma==1){
                        leveldesbloqueado.text = "Desbloqueado Level "+anti.ToString();
                    }

                }
                } 
            if(LevelName=="World 4 - 1"){
                atual = 17;
                if(abretela==1){
                    
                }
                if(abretela==2){

                    valordesbloqueiolevel.text = "Tickets "+precoticket.ToString()+"/"+ticket_amarelo.ToString();

                    if(idioma==0){
                        leveldesbloqueado.text = "Unlocked Level "+anti.ToString();
                    }
                    if(idioma==1){
                        leveldesbloqueado.text = "Desbloqueado Level "+anti.ToString();
                    }

                }
                } 
            if(LevelName=="World 4 - 2"){
                atual = 18;
                if(abretela==1){
                    
                }
                if(abretela==2){

                    valordesbloqueiolevel.text = "Tickets "+precoticket.ToString()+"/"+ticket_amarelo.ToString();

                    if(idioma==0){
                        leveldesbloqueado.text = "Unlocked Level "+anti.ToString();
                    }
                    if(idioma==1){
                        leveldesbloqueado.text = "Desbloqueado Level "+anti.ToString();
                    }

                }
                } 
            if(LevelName=="World 4 - 3"){
                atual = 19;
                if(abretela==1){
                    
                }
                if(abretela==2){

                    valordesbloqueiolevel.text = "Tickets "+precoticket.ToString()+"/"+ticket_amarelo.ToString();

                    if(idioma==0){
                        leveldesbloqueado.text = "Unlocked Level "+anti.ToString();
                    }
                    if(idioma==1){
                        leveldesbloqueado.text = "Desbloqueado Level "+anti.ToString();
                    }

                }
                } 
            if(LevelName=="World 4 - 4"){
                atual = 20;
                if(abretela==1){
                    
                }
                if(abretela==2){

                    valordesbloqueiolevel.text = "Tickets "+precoticket.ToString()+"/"+ticket_amarelo.ToString();

                    if(idioma==0){
                        leveldesbloqueado.text = "Unlocked Level "+anti.ToString();
                    }
                    if(idioma==1){
                        leveldesbloqueado.text = "Desbloqueado Level "+anti.ToString();
                    }

                }
                } 
            // World 5 has two entries, indexes 21 and 22, before world 6 starts at 23.
            if(LevelName=="World 5 - 1"){
                atual = 21;
                if(abretela==1){
                    
                }
                if(abretela==2){

                    valordesbloqueiolevel.text = "Tickets "+precoticket.ToString()+"/"+ticket_amarelo.ToString();

                    if(idioma==0){
                        leveldesbloqueado.text = "Unlocked Level "+anti.ToString();
                    }
                    if(idioma==1){
                        leveldesbloqueado.text = "Desbloqueado Level "+anti.ToString();
                    }

                }
                } 
            if(LevelName=="World 5 - 2"){
                atual = 22;
                if(abretela==1){
                    
                }
                if(abretela==2){

                    valordesbloqueiolevel.text = "Tickets "+precoticket.ToString()+"/"+ticket_amarelo.ToString();

                    if(idioma==0){
                        leveldesbloqueado.text = "Unlocked Level "+anti.ToString();
                    }
                    if(idioma==1){
                        leveldesbloqueado.text = "Desbloqueado Level "+anti.ToString();
                    }

                }
                } 
            if(LevelName=="World 6 - 1"){
                atual = 23;
                if(abretela==1){
                    
                }
                if(abretela==2){

                    valordesbloqueiolevel.text = "Tickets "+precoticket.ToString()+"/"+ticket_amarelo.ToString();

                    if(idioma==0){
                        leveldesbloqueado.text = "Unlocked Level "+anti.ToString();
                    }
                    if(idioma==1){
                        leveldesbloqueado.text = "Desbloqueado Level "+anti.ToString();
                    }

                }
                } 
            if(LevelName=="World 6 - 2"){
                atual = 24;
                if(abretela==1){
                    
                }
                if(abretela==2){

                    valordesbloqueiolevel.text = "Tickets "+precoticket.ToString()+"/"+ticket_amarelo.ToString();

                    if(idioma==0){
                        leveldesbloqueado.text = "Unlocked Level "+anti.ToString();
                    }
                    if(idioma==1){
                        leveldesbloqueado.text = "Desbloqueado Level "+anti.ToString();
                    }

                }
                } 
            if(LevelName=="World 6 - 3"){
                atual = 25;
                if(abretela==1){
                    
                }
                if(abretela==2){

                    valordesbloqueiolevel.text = "Tickets "+precoticket.ToString()+"/"+ticket_amarelo.ToString();

                    if(idioma==0){
                        leveldesbloqueado.text = "Unlocked Level "+anti.ToString();
                    }
                    if(idioma==1){
                        leveldesbloqueado.text = "Desbloqueado Level "+anti.ToString();
                    }

                }
                } 
            // The last entry, index 26, gives the highest price, 104 tickets. A name that matches
            // none of these checks keeps the previous index and text.
            if(LevelName=="World 6 - 4"){
                atual = 26;
                if(abretela==1){
                    
                }
                if(abretela==2){

                    valordesbloqueiolevel.text = "Tickets "+precoticket.ToString()+"/"+ticket_amarelo.ToString();

                    if(idioma==0){
                        leveldesbloqueado.text = "Unlocked Level "+anti.ToString();
                    }
                    if(idioma==1){
                        leveldesbloqueado.text = "Desbloqueado Level "+anti.ToString();
                    }

                }
                } 
            
            
        }
    }
}
