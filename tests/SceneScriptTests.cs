/*
 * Tests the music scripts, the countdown tune, the level-select prompt, the endless tile track,
 * the spawner and small scene helpers. The music tests treat the AudioSource on Match.Permanent()
 * as the music carried over from menus, and compare it with each scene's own SongManager source.
 * Timed checks bracket a threshold by running 2.9 s and then 0.2 s more.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SceneScriptTests : SceneTest
{
    [Fact]
    public void Menu_music_plays_in_the_first_scene_and_a_level_swaps_it_for_its_own_three_seconds_in()
    {
        // Opening MainMenu alone starts the permanent source on the clip named "menu".
        Host.NewScene("MainMenu", Match.BuildOrder);
        AudioSource permanentMusic = Match.Permanent().GetComponent<AudioSource>();
        Assert.True(permanentMusic.isPlaying);
        Assert.Equal("menu", permanentMusic.clip.name);

        // In Level01 the first Step stops the permanent music. The level's own source stays silent
        // until about 3 s and then plays the challenge clip.
        SceneManager.LoadScene("Level01");
        AudioSource levelMusic = Obj("SongManager").AddComponent<AudioSource>();
        var challenge = new AudioClip();
        Host.Add<SongManager>(levelMusic.gameObject, "musicSource", levelMusic, "challenge", true, "challengeClip", new[] { challenge });
        Host.Step();
        Assert.False(permanentMusic.isPlaying);
        Host.Run(2.9f);
        Assert.False(levelMusic.isPlaying);
        Host.Run(0.2f);
        Assert.True(levelMusic.isPlaying);
        Assert.Same(challenge, levelMusic.clip);
    }

    [Fact]
    public void Song_manager_starts_the_menu_music_in_menus_and_a_winning_sound_at_once()
    {
        // In Options, SongManager starts the permanent source with menuClip instead of playing its
        // own source.
        Host.NewScene("Options", Match.BuildOrder);
        AudioSource permanentMusic = Match.Permanent().GetComponent<AudioSource>();
        var menu = new AudioClip();
        AudioSource menuSongs = Obj("SongManager").AddComponent<AudioSource>();
        Host.Add<SongManager>(menuSongs.gameObject, "musicSource", menuSongs, "menuClip", menu);
        Host.Step();
        Assert.True(permanentMusic.isPlaying);
        Assert.Same(menu, permanentMusic.clip);

        // In a win scene the winning clip plays on the first Step, with no delay.
        SceneManager.LoadScene("Player1WinScene01");
        var win = new AudioClip();
        AudioSource winSongs = Obj("SongManager").AddComponent<AudioSource>();
        Host.Add<SongManager>(winSongs.gameObject, "musicSource", winSongs, "winning", true, "winningClip", new[] { win });
        Host.Step();
        Assert.True(winSongs.isPlaying);
        Assert.Same(win, winSongs.clip);
    }

    [Fact]
    public void Countdown_tune_ticks_then_plays_the_last_clip_at_three_seconds()
    {
        AudioSource permanentMusic = Match.Permanent().GetComponent<AudioSource>();
        permanentMusic.Play();
        AudioSource source = Obj("CountDownTune").AddComponent<AudioSource>();
        AudioClip tick = new AudioClip(), last = new AudioClip();
        Host.Add<CountDownTune>(source.gameObject, "musicSource", source, "CountDown1Clip", tick, "CountDown2Clip", last);
        // This check comes before any Step, so adding CountDownTune is enough to stop the
        // permanent music.
        Assert.False(permanentMusic.isPlaying);
        Host.Step();
        Assert.Same(tick, source.clip);
        // The tick clip holds until 2.9 s and is replaced by the last clip by 3.1 s.
        Host.Run(2.9f);
        Assert.Same(tick, source.clip);
        Host.Run(0.2f);
        Assert.Same(last, source.clip);
    }

    [Fact]
    public void Level_select_prompt_grows_and_rises_while_a_player_is_inside()
    {
        // The sign starts at y 1.
        GameObject prompt = Obj("Prompt"), sign = Obj("Sign", 1f);
        Host.Add<LevelSelectEffect>(sign, "buttonOrKey", prompt);
        Host.Step();
        Assert.False(prompt.activeSelf);
        // While a player is inside, the prompt shows and grows. Its x scale is between 3 and 5.5
        // at 0.4 s, and by 0.9 s its y scale is 6 and the sign has risen to 1.4. After the exit,
        // 1.3 s takes them back to 0 and 1.
        sign.SendMessage("OnTriggerEnter", Match.Tagged("Player"));
        Assert.True(prompt.activeSelf);
        Host.Run(0.4f);
        Assert.InRange(prompt.transform.localScale.x, 3f, 5.5f);
        Host.Run(0.5f);
        Assert.Equal(6, prompt.transform.localScale.y, 0.01);
        Assert.Equal(1.4, sign.transform.position.y, 0.01);

        sign.SendMessage("OnTriggerExit", Match.Tagged("Player"));
        Host.Run(1.3f);
        Assert.Equal(0, prompt.transform.localScale.y, 0.01);
        Assert.Equal(1, sign.transform.position.y, 0.01);
    }

    /// <summary>
    /// Each tile ends 10 units past its anchor, so twenty chained tiles put the newest at z 200 and
    /// one more at 210.
    /// </summary>
    static GameObject Tile(string name)
    {
        GameObject tile = Obj(name), anchor = Obj("Anchor"), end = Obj("End");
        tile.AddComponent<TileScript>();
        anchor.transform.SetParent(tile.transform);
        end.transform.SetParent(anchor.transform);
        end.transform.position = new Vector3(0, 0, 10);
        return tile;
    }

    [Fact]
    public void Track_chains_twenty_tiles_and_adds_one_as_a_player_leaves_a_tile()
    {
        GameObject[] prefabs = new GameObject[11];
        for (int i = 0; i < prefabs.Length; i++) prefabs[i] = Tile("Tile" + i);
        var tiles = Host.Add<TileManeger>(Obj("TileManager"), "tilePrefsbs", prefabs, "startTile", Tile("Start"));
        Host.Step();
        Assert.EndsWith("(Clone)", tiles.startTile.name);
        Assert.Equal(200f, tiles.startTile.transform.position.z);

        GameObject last = tiles.startTile;
        // A Player1 tag adds nothing; only the "Player" tag moves startTile on by one tile length.
        last.SendMessage("OnTriggerExit", Match.Tagged("Player1"));
        Assert.Equal(200f, tiles.startTile.transform.position.z);
        last.SendMessage("OnTriggerExit", Match.Tagged("Player"));
        Assert.Equal(210f, tiles.startTile.transform.position.z);
    }

    [Fact]
    public void Spawner_spawns_at_start_and_the_respawn_key_replaces_the_player()
    {
        GameObject point = Obj("SpawnPoint", 2f);
        Host.Add<Spawner>(Obj("Spawner"), "SpawnLocation", point.transform, "player", Obj("Player"), "respawnKey", KeyCode.E);
        Host.Step();
        GameObject first = GameObject.Find("Player(Clone)");
        Assert.Equal(2f, first.transform.position.y);
        first.transform.position = new Vector3(5, 5, 5);

        // The key is held for one Step and then released. The old clone is gone by the next Step
        // and a new one stands at y 2.
        Host.Keys.Add(KeyCode.E);
        Host.Step();
        Host.Keys.Clear();
        Host.Step();
        // Uses == because Unity's equality treats a destroyed object as null, while Assert.Null
        // checks the plain reference.
        Assert.True(first == null);
        Assert.Equal(2f, GameObject.Find("Player(Clone)").transform.position.y);
    }

    [Fact]
    public void Scene_helpers_load_quit_save_the_scene_hide_the_cursor_and_scale_to_the_screen()
    {
        Host.NewScene("Options", Match.BuildOrder);
        // The cursor is hidden as soon as HideCursor is added, before any Step.
        Cursor.visible = true;
        GameObject helpers = Obj("Helpers");
        helpers.AddComponent<SaveCurrentScene>();
        helpers.AddComponent<HideCursor>();
        GUIAspectRatioScale scale = helpers.AddComponent<GUIAspectRatioScale>();
        Host.Add<AutoTriggerLevel>(Obj("AutoTrigger"), "levelToTrigger", "Level01");
        Assert.False(Cursor.visible);
        Host.Step();
        Assert.Equal(3, PlayerPrefs.GetInt("PreviouseScene"));
        Assert.Equal("Level01", Host.OpenScene);
        // 0.1 × 1920 / 1080 ≈ 0.1778, compared to four decimals.
        Assert.Equal(0.1 * 1920 / 1080, scale.transform.localScale.y, 4);

        GameObject quit = Obj("Quit");
        quit.AddComponent<QuitTrigger>();
        // A Player1 tag does not quit; only the "Player" tag does.
        quit.SendMessage("OnTriggerEnter", Match.Tagged("Player1"));
        Assert.False(Host.HasQuit);
        quit.SendMessage("OnTriggerEnter", Match.Tagged("Player"));
        Assert.True(Host.HasQuit);
    }
}
