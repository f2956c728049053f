/*
 * xUnit tests of the menu scripts, run through MenuScene. Each test gets a fresh class instance,
 * so the constructor wipes PlayerPrefs and builds a new scene; that scene's load drops the
 * previous test's behaviours from PlayerLoop. A test seeds PlayerPrefs, runs frames so that Start
 * and Update read them, and presses buttons. It then checks saved totals, panels, labels, sound
 * counts, the hero's clip and velocity, and the active scene.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in engine's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
    readonly MenuScene scene;

    public MenuTests()
    {
        // Wiped first because PlayerPrefs is static, so totals from an earlier test would
        // otherwise leak in.
        PlayerPrefs.DeleteAll();
        scene = new MenuScene();
        // The prize adds to the same totals at random; only its own test lets it run.
        scene.prize.gameObject.SetActive(false);
    }

    void Press(string button)
    {
        Assert.True(scene.Press(button));
        // Ten frames, enough for Update to show what the button changed.
        MenuScene.Play(0.2f);
    }

    static int Saved(string key) => PlayerPrefs.GetInt(key);

    [Fact]
    public void Counters_show_the_saved_totals_the_level_name_twice_and_its_coin_record()
    {
        PlayerPrefs.SetInt("moeda", 250);
        PlayerPrefs.SetInt("ticket_amarelo", 3);
        PlayerPrefs.SetInt("ticket_verde", 2);
        PlayerPrefs.SetString("levelname1", "World 2 - 1");
        // The test expects the coin record for World 2 - 1 to be read from recorde_moeda10.
        PlayerPrefs.SetInt("recorde_moeda10", 33);
        MenuScene.Play(0.2f);
        var menu = scene.menu;
        Assert.Equal(new[] { "250", "3", "2", "World 2 - 1", "World 2 - 1", "33" },
            new[] { menu.moeda1tx.text, menu.ticket_amarelo1tx.text, menu.ticket_verde1tx.text,
                menu.levelname1.text, menu.levelname2.text, menu.recordemoedaleveltx.text });
    }

    [Fact]
    public void Shop_and_language_buttons_open_close_and_switch_tabs_with_a_click()
    {
        // Five frames first, so each script's Start has run before any button is pressed.
        MenuScene.Play(0.1f);
        var menu = scene.menu;
        Press("chamar_loja");
        Assert.True(menu.loja.activeSelf);
        Press("chamarticket");
        Assert.True(menu.loja_ticket.activeSelf && !menu.loja_hero.activeSelf);
        Press("chamarhero");
        Assert.True(menu.loja_hero.activeSelf && !menu.loja_ticket.activeSelf);
        Press("fechar");
        Assert.False(menu.loja.activeSelf);
        Press("chamar_idioma");
        Assert.True(menu.telaidioma.activeSelf);
        // Five presses, one click sound each.
        Assert.Equal(5, menu.click.timesPlayed);
    }

    [Fact]
    public void Yellow_ticket_costs_100_coins_and_too_few_coins_only_show_the_warning()
    {
        PlayerPrefs.SetInt("moeda", 150);
        MenuScene.Play(0.1f);
        Press("comprar_amarelo");
        // 150 − 100 leaves 50 coins and one yellow ticket, with no warning.
        Assert.Equal((50, 1, 0), (Saved("moeda"), Saved("ticket_amarelo"), Saved("ticket_verde")));
        Assert.False(scene.menu.aviso1.activeSelf);

        // Now 50 < 100, so the totals stay, the buy sound stays at its one play, and the warning
        // opens.
        Press("comprar_amarelo");
        Assert.Equal((50, 1, 0), (Saved("moeda"), Saved("ticket_amarelo"), Saved("ticket_verde")));
        Assert.Equal(1, scene.menu.sombuy.timesPlayed);
        Assert.True(scene.menu.aviso1.activeSelf);

        Press("fechartela2");
        Assert.False(scene.menu.aviso1.activeSelf);
    }

    [Fact]
    public void Green_ticket_costs_1000_coins_and_too_few_coins_show_the_warning()
    {
        PlayerPrefs.SetInt("moeda", 1500);
        MenuScene.Play(0.1f);
        Press("comprar_verde");
        // 1500 − 1000 leaves 500, and the second press then finds 500 < 1000.
        Assert.Equal((500, 1), (Saved("moeda"), Saved("ticket_verde")));
        Press("comprar_verde");
        Assert.Equal((500, 1), (Saved("moeda"), Saved("ticket_verde")));
        Assert.True(scene.menu.aviso1.activeSelf);
    }

    [Fact]
    public void Level_panels_follow_abretela_and_the_locked_one_shows_price_owned_and_label()
    {
        PlayerPrefs.SetString("levelname1", "World 2 - 1");
        PlayerPrefs.SetInt("ticket_amarelo", 7);
        MenuScene.Play(0.1f);
        var menu = scene.menu;

        // abretela is read during frames: 1 opens the free level panel, 2 the locked one.
        PlayerPrefs.SetInt("abretela", 1);
        MenuScene.Play(0.1f);
        Assert.True(menu.telanivelivre.activeSelf && !menu.telanivelbloqueado.activeSelf);

        PlayerPrefs.SetInt("abretela", 2);
        MenuScene.Play(0.1f);
        Assert.True(menu.telanivelbloqueado.activeSelf && !menu.telanivelivre.activeSelf);
        // Price first, then owned: 40 tickets are asked for World 2 - 1 and 7 are held.
        Assert.Equal("Tickets 40/7", menu.valordesbloqueiolevel.text);
        Assert.Equal("Unlocked Level 9", menu.leveldesbloqueado.text);

        PlayerPrefs.SetInt("idioma", 1);
        MenuScene.Play(0.1f);
        // Setting idioma to 1 turns the label's wording to Portuguese on the following frames.
        Assert.Equal("Desbloqueado Level 9", menu.leveldesbloqueado.text);

        Press("fechartela");
        Assert.False(menu.telanivelivre.activeSelf || menu.telanivelbloqueado.activeSelf);
    }

    /// <summary>
    /// Opens the locked level panel for World 1 - 5 with the given yellow tickets, then presses
    /// correr; liberado5 = 2 marks that level as already unlocked.
    /// </summary>
    void PressCorrer(int tickets, bool unlocked)
    {
        PlayerPrefs.SetString("levelname1", "World 1 - 5");
        PlayerPrefs.SetInt("ticket_amarelo", tickets);
        if (unlocked) PlayerPrefs.SetInt("liberado5", 2);
        MenuScene.Play(0.1f);
        PlayerPrefs.SetInt("abretela", 2);
        MenuScene.Play(0.1f);
        Press("correr");
    }

    [Fact]
    public void Correr_loads_an_unlocked_level_through_the_level_manager_for_free()
    {
        PressCorrer(3, unlocked: true);
        // The scene name is set by LevelManager.GotoLevel, and the tickets are untouched.
        Assert.Equal("World 1 - 5", SceneManager.GetActiveScene().name);
        Assert.Equal(3, Saved("ticket_amarelo"));
    }

    [Fact]
    public void Correr_pays_4_tickets_per_level_number_for_a_locked_level_saves_it_unlocked_and_loads_it()
    {
        PressCorrer(23, unlocked: false);
        // 23 − 4 × 5 = 3 tickets left, and liberado5 is saved as 2.
        Assert.Equal((3, 2), (Saved("ticket_amarelo"), Saved("liberado5")));
        Assert.Equal("World 1 - 5", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Correr_on_a_locked_level_with_too_few_tickets_changes_nothing()
    {
        PressCorrer(19, unlocked: false);
        // 19 is below the 20 asked, so the tickets, liberado5 and abretela keep their values and
        // the Menu scene stays.
        Assert.Equal((19, 0, 2), (Saved("ticket_amarelo"), Saved("liberado5"), Saved("abretela")));
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Assert.True(scene.menu.telanivelbloqueado.activeSelf);
    }

    [Fact]
    public void Each_of_the_six_prizes_is_added_to_its_saved_total_after_a_tenth_of_a_second_and_shown()
    {
        // By escolha: 0 and 1 yellow tickets (1 or 2), 2 to 4 coins (1 to 29), 5 green tickets (1 to 3).
        var kinds = new[] { ("ticket_amarelo", 2), ("ticket_amarelo", 2), ("moeda", 29), ("moeda", 29), ("moeda", 29), ("ticket_verde", 3) };
        var seen = new HashSet<int>();
        // Builds new scenes until every escolha from 0 to 5 has been seen, with a cap of 300
        // tries.
        for (var tries = 0; seen.Count < 6 && tries < 300; tries++)
        {
            PlayerPrefs.DeleteAll();
            // Each total starts at 5, so the three sum to 15 before the prize.
            foreach (var (total, _) in kinds) PlayerPrefs.SetInt(total, 5);
            // Each new MenuScene loads the scene again, which clears the previous try's prize;
            // this prize stays active, so it runs.
            var prize = new MenuScene().prize;
            // 0.2 s is ten frames, past the tenth of a second before the prize is added.
            MenuScene.Play(0.2f);

            var (key, most) = kinds[prize.escolha];
            Assert.InRange(prize.premio, 1, most);
            Assert.Equal(5 + prize.premio, Saved(key));
            Assert.Equal(15 + prize.premio, Saved("moeda") + Saved("ticket_amarelo") + Saved("ticket_verde"));
            Assert.Equal("+ " + prize.premio, prize.valor1.text);
            // Exactly one prize panel is on: the one at escolha.
            Assert.Equal(new[] { prize.escolha }, Enumerable.Range(0, 6).Where(i => prize.premiocerto[i].activeSelf));
            seen.Add(prize.escolha);
        }
        Assert.Equal(6, seen.Count);
    }

    [Fact]
    public void Language_word_follows_idioma_at_once()
    {
        MenuScene.Play(0.1f);
        Assert.True(scene.word.palavra_usa.activeSelf && !scene.word.palavra_brasil.activeSelf);
        PlayerPrefs.SetInt("idioma", 1);
        // A single frame is enough for tradutor2 to follow the new idioma.
        PlayerLoop.Frame();
        Assert.True(scene.word.palavra_brasil.activeSelf && !scene.word.palavra_usa.activeSelf);
    }

    [Fact]
    public void Preview_hero_starts_idle_then_plays_each_move_at_its_sideways_speed()
    {
        PlayerPrefs.SetInt("hero", 2);
        PlayerPrefs.SetInt("anima", 3);
        // The downward velocity is set beforehand; the checks below expect y to stay at −3 while
        // the script sets only x.
        scene.body.velocity = new Vector2(0f, -3f);
        MenuScene.Play(0.1f);
        Assert.True(scene.player.heroi_obj[2].activeSelf);
        Assert.Equal("b_idle", scene.clip);

        // Expected x speed for each anima value: idle 0, run 4, pulo 3, rodopiar 2, vitoria 0.
        float[] speeds = { 0f, 4f, 3f, 2f, 0f };
        for (var anima = 0; anima < 5; anima++)
        {
            PlayerPrefs.SetInt("anima", anima);
            PlayerLoop.Frame();
            Assert.Equal(MenuScene.clips[anima], scene.clip);
            Assert.Equal((speeds[anima], -3f), (scene.body.velocity.x, scene.body.velocity.y));
            // The corre object is on only while running.
            Assert.Equal(anima == 1, scene.player.corre.activeSelf);
        }
        // The b_run state's speed ends at 2, not the default of 1.
        Assert.Equal(2f, scene.player.boneco[2]["b_run"].speed);
    }
}
