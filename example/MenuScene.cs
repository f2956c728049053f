/*
 * Builds the menu scene in code so the tests and the console example can drive it. The constructor
 * loads the Menu scene first, which clears the shared PlayerLoop. It then adds each script to its
 * own GameObject and fills the script's fields with new panels, sounds and labels. Make keeps
 * panels in objects and Label keeps labels in texts, so Screen can print every label and each
 * active panel by name. Callers press a button or set PlayerPrefs, run frames with Play so that
 * Start, Update and coroutines react, and then read Screen, clip or body.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MoreMountains.CorgiEngine;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays the Unity menu scene's part: makes its objects, with the four scripts, and wires every field
/// that they read, as the scene would.
/// </summary>
public class MenuScene
{
    /// <summary>
    /// Clip names in the order that clip checks them; the answer is the first one that the chosen
    /// hero's Animation reports as playing.
    /// </summary>
    public static readonly string[] clips = { "b_idle", "b_run", "b_pulo", "b_rodopiar", "b_vitoria" };

    public readonly List<GameObject> objects = new List<GameObject>();
    public readonly List<Text> texts = new List<Text>();
    public readonly gerenciar_menu menu;
    public readonly premio1 prize;
    public readonly tradutor2 word;
    public readonly movimento_Player player;

    public MenuScene()
    {
        // Loading comes first because it clears PlayerLoop. The behaviours of an earlier MenuScene
        // stop running, and the components added below register with the cleared loop.
        SceneManager.LoadScene("Menu");

        menu = new GameObject("menu").AddComponent<gerenciar_menu>();
        menu.loja = Make("loja", false);
        // This is the only panel that Make creates active.
        menu.loja_hero = Make("loja_hero", true);
        menu.loja_ticket = Make("loja_ticket", false);
        menu.telaidioma = Make("telaidioma", false);
        menu.telanivelivre = Make("telanivelivre", false);
        menu.telanivelbloqueado = Make("telanivelbloqueado", false);
        menu.aviso1 = Make("aviso1", false);
        menu.click = new GameObject("click").AddComponent<AudioSource>();
        menu.sombuy = new GameObject("sombuy").AddComponent<AudioSource>();
        menu.moeda1tx = Label("moeda1tx");
        menu.ticket_amarelo1tx = Label("ticket_amarelo1tx");
        menu.ticket_verde1tx = Label("ticket_verde1tx");
        menu.levelname1 = Label("levelname1");
        menu.levelname2 = Label("levelname2");
        menu.recordemoedaleveltx = Label("recordemoedaleveltx");
        menu.valordesbloqueiolevel = Label("valordesbloqueiolevel");
        menu.leveldesbloqueado = Label("leveldesbloqueado");

        prize = new GameObject("premio").AddComponent<premio1>();
        prize.valor1 = Label("valor1");
        // Six prize panels, premiocerto0 to premiocerto5, all off at first.
        prize.premiocerto = Enumerable.Range(0, 6).Select(i => Make("premiocerto" + i, false)).ToArray();

        word = new GameObject("palavra").AddComponent<tradutor2>();
        word.palavra_usa = Make("palavra_usa", false);
        word.palavra_brasil = Make("palavra_brasil", false);

        var hero = new GameObject("player");
        hero.AddComponent<Rigidbody2D>();
        player = hero.AddComponent<movimento_Player>();
        player.corre = Make("corre", false);
        player.heroi_obj = Enumerable.Range(0, 5).Select(i => Make("heroi" + i, false)).ToArray();
        // One Animation per hero object, so boneco[i] belongs to heroi_obj[i]; clip reads
        // boneco[player.hero].
        player.boneco = player.heroi_obj.Select(h => h.AddComponent<Animation>()).ToArray();
    }

    public Rigidbody2D body => player.GetComponent<Rigidbody2D>();

    /// <summary>The clip that the chosen hero plays, or "" when none of the five is playing.</summary>
    public string clip => clips.FirstOrDefault(player.boneco[player.hero].IsPlaying) ?? "";

    /// <summary>Runs frames for about the given game time.</summary>
    public static void Play(float seconds)
    {
        // Half a step is taken off the end so that float drift never adds a frame. Play(0.2f) from
        // time t stops at t + 0.19, which runs exactly ten frames of 0.02.
        for (var end = PlayerLoop.time + seconds - PlayerLoop.step / 2; PlayerLoop.time < end;) PlayerLoop.Frame();
    }

    /// <summary>Presses the gerenciar_menu button of that name; false when there is none.</summary>
    public bool Press(string button)
    {
        // DeclaredOnly limits the search to public methods that gerenciar_menu declares itself, so
        // inherited members such as StartCoroutine can't be pressed.
        var method = typeof(gerenciar_menu).GetMethod(button, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        if (method == null) return false;
        // The method runs at once, outside any frame; anything it leaves to Update or a coroutine
        // shows only after Play.
        method.Invoke(menu, null);
        return true;
    }

    /// <summary>What the screen shows: each text, the objects that are on, the hero and the active scene.</summary>
    public string Screen() =>
        string.Join("\n",
            "texts: " + string.Join(" | ", texts.Select(t => t.gameObject.name + "=" + t.text)),
            "on: " + string.Join(", ", objects.Where(o => o.activeSelf).Select(o => o.name)),
            $"hero: {clip}, velocity ({body.velocity.x}, {body.velocity.y})",
            "scene: " + SceneManager.GetActiveScene().name);

    GameObject Make(string name, bool on)
    {
        var made = new GameObject(name);
        made.SetActive(on);
        objects.Add(made);
        return made;
    }

    Text Label(string name)
    {
        var text = new GameObject(name).AddComponent<Text>();
        texts.Add(text);
        return text;
    }
}
