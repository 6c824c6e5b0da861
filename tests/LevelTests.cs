/*
 * Drives the level scene through Level.Load and Player.Run and checks what GManager makes visible:
 * panels, car parts, paint, wheel scale, camera limits, time scale, saved PlayerPrefs values and
 * the ads asked of AdsManager. Game time moves only inside Player.Run, in 0.02 s frames, so each
 * delayed step is pinned by running just short of it and then just past it. The constructor runs
 * before every test and resets the statics and the saved-values file, because MainMenu, GManager,
 * Time, RCC_Settings, AdsManager and PlayerPrefs keep their values from one test to the next.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The state is static, so every test runs in this one class, one at a time, from a cleared start.
public class LevelTests
{
    /// <summary>
    /// Console output is captured so that tests can see the lines the stubs print, such as "sound:
    /// panel_voice" when a panel's voice plays.
    /// </summary>
    readonly StringWriter output = new StringWriter();
    static Color unpainted = default;

    public LevelTests()
    {
        Console.SetOut(output);
        // Deleting the file means every saved key reads 0 at the start of a test.
        PlayerPrefs.DeleteAll();
        AdsManager.Instance.asked.Clear();
        MainMenu.currentcar = 1; MainMenu.currentcontrol = 0; MainMenu.currenthandle = 0;
        MainMenu.issound = true; MainMenu.dummychecking = false;
        // These statics carry from one level load to the next, so a value left by an earlier test
        // would change what the level does at start and on fail.
        GManager.FCounter = 0; GManager.cuurent_car_color = 0; GManager.cuurent_car_handle = 0;
        GManager.iscomp = false; GManager.iscarbuy = false;
        RCC_Settings.instance.useSteeringWheelForSteering = RCC_Settings.instance.useAccelerometerForSteering = false;
        // Pause and tutorial tests can leave time frozen at 0, which would stop every later
        // Player.Run from advancing game time.
        Time.timeScale = 1;
    }

    /// <summary>
    /// The level and car must be set before Level.Load, because GManager's Awake and Start and the
    /// camera target read them.
    /// </summary>
    static GManager Load(int level, int car = 1)
    {
        MainMenu.currentlevel = level;
        MainMenu.currentcar = car;
        return Level.Load();
    }

    static Material[] Materials(GameObject body) => body.GetComponent<MeshRenderer>().materials;

    [Fact]
    public void Level_start_sets_up_the_chosen_car_level_and_controls()
    {
        MainMenu.currentcontrol = 2; MainMenu.currenthandle = 2; MainMenu.issound = false;
        // Level 4 uses index 3 for both its start position and its level object. Car 2 shows
        // wheels 2 (child 5), handle 2 scales the wheel to 1.5, and sound off sets the volume to
        // 0.
        var gm = Load(4, 2);
        var car = gm.players[2];
        Assert.True(car.activeSelf);
        Assert.False(gm.players[1].activeSelf);
        Assert.Equal(gm.poistions.transform.GetChild(3).position, car.transform.position);
        Assert.Equal(gm.poistions.transform.GetChild(3).rotation, car.transform.rotation);
        Assert.True(gm.levels.transform.GetChild(3).gameObject.activeSelf);
        Assert.False(gm.levels.transform.GetChild(2).gameObject.activeSelf);
        Assert.False(car.transform.GetChild(4).gameObject.activeSelf);
        Assert.True(car.transform.GetChild(5).gameObject.activeSelf);
        Assert.Equal(2, gm.control_down.value);
        Assert.Equal(new Vector3(1.5f, 1.5f, 1.5f), gm.steeringsize.transform.localScale);
        Assert.Equal(35f, gm.camerascript.GetComponent<OrbitCamera>().yMinLimit);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal(new[] { "HideBanner_native", "HideBanner" }, AdsManager.Instance.asked);
        Assert.Same(gm, GManager.gm);
        // Car 0 is the opposite case: wheels 1 (child 4) shows and wheels 2 is hidden. The second
        // Load also makes GManager.gm point at the newer instance.
        Assert.False(Load(4, 0).players[0].transform.GetChild(5).gameObject.activeSelf);
        Assert.True(GManager.gm.players[0].transform.GetChild(4).gameObject.activeSelf);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    public void Tutorial_shows_on_level_one_only_and_closes(int level)
    {
        var gm = Load(level);
        // After 3 frames (0.06 s) the tutorial is still hidden, and after 8 frames (0.16 s) it
        // shows on level 1 only. So its timed step falls between those two points.
        Player.Run(0.06f);
        Assert.False(gm.tutorialPanel.activeSelf);
        Player.Run(0.1f);
        Assert.Equal(level == 1, gm.tutorialPanel.activeSelf);
        Assert.Equal(level != 1, gm.hud.activeSelf && gm.pausebtn.activeSelf && gm.settingbtn.activeSelf);
        // Time is frozen first to show that closing the tutorial itself restores a time scale of
        // 1.
        Time.timeScale = 0;
        gm.CloseTutorial();
        Assert.False(gm.tutorialPanel.activeSelf);
        Assert.True(gm.hud.activeSelf && gm.pausebtn.activeSelf && gm.settingbtn.activeSelf);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void Colour_is_painted_again_every_frame_and_other_values_change_nothing()
    {
        var gm = Load(2, 1);
        var body = Materials(gm.plyrbodies[1]);
        gm.color(2);
        // One frame is enough for the paint to appear. The white written next is painted over on
        // the following frame, which shows the colour is applied every frame.
        Player.Run(0.02f);
        Assert.Equal(Color.red, body[0].color);
        body[0].color = Color.white;
        Player.Run(0.02f);
        Assert.Equal(Color.red, body[0].color);
        body[0].color = unpainted;
        // Only 1 to 4 choose a colour, so 5 leaves the body's paint untouched.
        gm.color(5);
        Player.Run(0.02f);
        Assert.Equal(unpainted, body[0].color);
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    public void Each_car_paints_its_own_parts_in_each_colour(int car)
    {
        var gm = Load(2, car);
        var colours = new[] { Color.white, Color.red, Color.black, Color.blue };
        // Colours 1 to 4 map to white, red, black and blue. For example, colour 3 on car 2 paints
        // body slot 0 and slot 4 black.
        for (int colour = 1; colour <= 4; colour++)
        {
            gm.color(colour);
            Player.Run(0.02f);
            var body = Materials(gm.plyrbodies[car]);
            var paint = colours[colour - 1];
            // Car 0 takes texture car7texture[colour - 1] instead of a colour, so its slot 0
            // colour stays unpainted.
            Assert.Equal(car == 0 ? gm.car7texture[colour - 1] : null, body[0].mainTexture);
            Assert.Equal(car == 0 ? unpainted : paint, body[0].color);
            Assert.Equal(car == 2 ? paint : unpainted, body[4].color);
            // Only car 3 paints the extra bodies: parts 0 to 5 in slot 0, parts 6 and 7 in slot 4.
            // So extrabody 6 keeps slot 0 unpainted even then.
            for (int part = 0; part < 8; part++)
                Assert.Equal(car == 3 ? paint : unpainted, Materials(gm.extrabody[part])[part < 6 ? 0 : 4].color);
            Assert.Equal(unpainted, Materials(gm.extrabody[6])[0].color);
        }
        foreach (var other in gm.plyrbodies)
            if (other != gm.plyrbodies[car]) Assert.Equal(unpainted, Materials(other)[0].color);
    }

    [Fact]
    public void Steering_size_is_applied_and_kept_for_the_next_level()
    {
        var gm = Load(2);
        gm.steering(1);
        Player.Run(0.02f);
        Assert.Equal(new Vector3(1.2f, 1.2f, 1.2f), gm.steeringsize.transform.localScale);
        Assert.Equal(1, MainMenu.currenthandle);
    }

    [Theory]
    [InlineData(0, 1f)]
    [InlineData(1, 1.2f)]
    [InlineData(2, 1.5f)]
    [InlineData(7, 1.5f)]
    public void Level_start_scales_the_wheel_by_handle_and_keeps_the_last_for_others(int handle, float scale)
    {
        // With cuurent_car_handle at 2, a handle outside 0 to 2, such as 7, is expected to give
        // the 1.5 scale and reset MainMenu.currenthandle to 2. Handles 0, 1 and 2 give scales 1,
        // 1.2 and 1.5.
        GManager.cuurent_car_handle = 2;
        MainMenu.currenthandle = handle;
        var gm = Load(2);
        Player.Run(0.02f);
        Assert.Equal(new Vector3(scale, scale, scale), gm.steeringsize.transform.localScale);
        Assert.Equal(handle == 7 ? 2 : handle, MainMenu.currenthandle);
    }

    [Theory]
    [InlineData(0, false, false)]
    [InlineData(1, true, false)]
    [InlineData(2, false, true)]
    [InlineData(5, true, true)]
    public void Control_dropdown_sets_the_mode_and_both_flags(int value, bool wheel, bool tilt)
    {
        var gm = Load(2);
        // Both flags start on, so each case also checks that the flag it does not want is switched
        // off.
        RCC_Settings.instance.useSteeringWheelForSteering = RCC_Settings.instance.useAccelerometerForSteering = true;
        gm.control_down.value = value;
        gm.Control_dropdown();
        // Values 0 to 2 choose none, wheel or tilt. Value 5 is expected to store control 0 while
        // leaving both flags on.
        Assert.Equal(value == 5 ? 0 : value, MainMenu.currentcontrol);
        Assert.Equal(wheel, RCC_Settings.instance.useSteeringWheelForSteering);
        Assert.Equal(tilt, RCC_Settings.instance.useAccelerometerForSteering);
    }

    [Theory]
    [InlineData(0, false, false)]
    [InlineData(1, true, false)]
    [InlineData(2, false, true)]
    [InlineData(5, true, true)]
    public void Level_start_clears_the_flag_left_on_by_an_earlier_level(int control, bool wheel, bool tilt)
    {
        // The first load with control 2 turns tilt on, and the wheel flag is then forced on too.
        // The second load must clear whatever its own control does not use.
        MainMenu.currentcontrol = 2;
        Load(2);
        RCC_Settings.instance.useSteeringWheelForSteering = true;
        MainMenu.currentcontrol = control;
        var gm = Load(2);
        Assert.Equal(wheel, RCC_Settings.instance.useSteeringWheelForSteering);
        Assert.Equal(tilt, RCC_Settings.instance.useAccelerometerForSteering);
        Assert.Equal(control == 5 ? 0 : control, gm.control_down.value);
    }

    [Fact]
    public void Gear_switches_between_reverse_and_drive()
    {
        var gm = Load(2);
        var handle = gm.gearhandle.GetComponent<UnityEngine.UI.Image>();
        gm.gear_value();
        // The first call selects reverse (value 1, reverse sprite, red), and the second returns to
        // drive (value 0, drive sprite, white).
        Assert.Equal((1f, gm.rimage, Color.red), (gm.gearscrollbar.value, handle.overrideSprite, handle.color));
        gm.gear_value();
        Assert.Equal((0f, gm.dimage, Color.white), (gm.gearscrollbar.value, handle.overrideSprite, handle.color));
    }

    [Fact]
    public void Camera_buttons_lower_the_floor_while_held_and_rotation_stops()
    {
        var gm = Load(2);
        var orbit = gm.camerascript.GetComponent<OrbitCamera>();
        // While a camera button is held, the lowest vertical angle drops from 35 to 20, and
        // releasing the button restores 35.
        gm.istouchonbutton();
        Assert.True(gm.istouch);
        Assert.Equal(20f, orbit.yMinLimit);
        gm.istouchonbuttonot();
        Assert.False(gm.istouch);
        Assert.Equal(35f, orbit.yMinLimit);
        orbit.autoRotateOn = true;
        gm.camer_rotation();
        Assert.False(orbit.autoRotateOn);
    }

    [Fact]
    public void Pause_freezes_time_only_after_a_quarter_second_and_resume_undoes_it()
    {
        var gm = Load(2);
        AdsManager.Instance.asked.Clear();
        gm.buttons("pause");
        Assert.Contains("sound: panel_voice", output.ToString());
        Assert.True(gm.levelpause.activeSelf);
        // The pause panel and its voice come at once. The freeze and the three ads come after 10
        // frames (0.2 s) but by 15 frames (0.3 s).
        Player.Run(0.2f);
        Assert.Equal(1f, Time.timeScale);
        Assert.Empty(AdsManager.Instance.asked);
        Player.Run(0.1f);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(new[] { "PauseAd_Unity_Heyzapp_admob_applovin_Startapp", "ShowBannerAtTopLeft", "native_admob" }, AdsManager.Instance.asked);
        gm.buttons("resume");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(gm.levelpause.activeSelf);
        // Resume adds its two ads after the three pause ads, at indices 3 and 4.
        Assert.Equal(new[] { "HideBanner_native", "HideBanner" }, AdsManager.Instance.asked.GetRange(3, 2));
    }

    [Fact]
    public void Settings_panel_opens_and_closes_with_its_banner()
    {
        var gm = Load(2);
        gm.buttons("setting");
        Assert.True(gm.settingpanel.activeSelf);
        Assert.Equal("ShowBannerAtTop", AdsManager.Instance.asked[^1]);
        gm.buttons("cross");
        Assert.False(gm.settingpanel.activeSelf);
        Assert.Equal("HideBanner", AdsManager.Instance.asked[^1]);
    }

    [Fact]
    public void Retry_reloads_this_level_scene_at_full_speed()
    {
        var gm = Load(2);
        // Retry is expected to restore full speed even from a frozen pause, and to ask for scene
        // 3, this level, again.
        Time.timeScale = 0;
        gm.buttons("retry");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(3, Player.sceneLoaded);
    }

    [Fact]
    public void Home_asks_for_its_ads_at_once_and_loads_the_menu_after_2_2_seconds()
    {
        var gm = Load(2);
        GManager.iscomp = true;
        AdsManager.Instance.asked.Clear();
        gm.buttons("home");
        Assert.True(gm.loading.activeSelf);
        Assert.False(GManager.iscomp);
        Assert.Equal(new[] { "ShowBannerAtTopLeft", "native_admob", "ShowInterstitial" }, AdsManager.Instance.asked);
        // The menu scene 2 loads after 2.1 s of frames but by 2.3 s. Until then sceneLoaded stays
        // -1, so Player.Run keeps running frames.
        Player.Run(2.1f);
        Assert.Equal(-1, Player.sceneLoaded);
        Player.Run(0.2f);
        Assert.Equal(2, Player.sceneLoaded);
    }

    [Fact]
    public void Level_complete_saves_progress_and_coins_then_plays_the_ending()
    {
        var gm = Load(2);
        var orbit = gm.camerascript.GetComponent<OrbitCamera>();
        // Finishing level 2 saves 2 as the highest level and adds 700 coins to the 0 saved.
        gm.level_comp();
        Assert.Equal(2, PlayerPrefs.GetInt("levels"));
        Assert.Equal(700, PlayerPrefs.GetInt("gamecoins"));
        // At 0.6 s the camera is already orbiting with yMaxLimit 45, and by 0.8 s the limit is 55.
        Player.Run(0.6f);
        Assert.True(orbit.autoRotateOn);
        Assert.Equal(45f, orbit.yMaxLimit);
        Player.Run(0.2f);
        Assert.Equal(55f, orbit.yMaxLimit);
        // By 5.9 s the orbit has stopped after passing 90 degrees, which at 20 degrees a second
        // takes more than 4.5 s of rotation. The complete panel and its voice have appeared, and
        // the completion ad follows by 6.7 s.
        Player.Run(5.1f);
        Assert.False(orbit.autoRotateOn);
        Assert.True(orbit.x > 90);
        Assert.True(gm.levelcomplete.activeSelf);
        Assert.Contains("sound: panel_voice", output.ToString());
        Assert.DoesNotContain("CompleteAd_Unity_Admob_Applovin_StartAppIntertitial", AdsManager.Instance.asked);
        Player.Run(0.8f);
        Assert.Contains("CompleteAd_Unity_Admob_Applovin_StartAppIntertitial", AdsManager.Instance.asked);
    }

    [Theory]
    [InlineData(5, 3, 5, 700)]
    [InlineData(2, 4, 4, 300)]
    [InlineData(0, 21, 0, 300)]
    public void Saved_level_only_moves_up_to_20_and_coins_drop_after_level_3(int saved, int level, int levels, int coins)
    {
        PlayerPrefs.SetInt("levels", saved);
        // Only 20 level objects exist, so the scene is built for at most level 20 and currentlevel
        // is set to 21 afterwards. Saved 5 on level 3 stays 5, saved 2 on level 4 becomes 4, and
        // level 21 leaves 0. Levels above 3 pay 300 coins instead of 700.
        var gm = Load(Math.Min(level, 20));
        MainMenu.currentlevel = level;
        gm.level_comp();
        Assert.Equal(levels, PlayerPrefs.GetInt("levels"));
        Assert.Equal(coins, PlayerPrefs.GetInt("gamecoins"));
    }

    [Fact]
    public void Dummy_checking_saves_nothing_but_still_ends_the_level()
    {
        MainMenu.dummychecking = true;
        var gm = Load(2);
        gm.level_comp();
        // Six seconds is past the 5.9 s by which the complete panel shows, so the level still ends
        // with no save.
        Player.Run(6f);
        Assert.True(gm.levelcomplete.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("levels") + PlayerPrefs.GetInt("gamecoins"));
    }

    [Theory]
    [InlineData(5)]
    [InlineData(10)]
    [InlineData(15)]
    [InlineData(20)]
    public void Every_fifth_level_asks_for_its_own_completion_ad(int level)
    {
        // Levels 5, 10, 15 and 20 ask for panchdaspandrah in place of the usual completion ad.
        Load(level).level_comp();
        Player.Run(7f);
        Assert.Contains("panchdaspandrah", AdsManager.Instance.asked);
        Assert.DoesNotContain("CompleteAd_Unity_Admob_Applovin_StartAppIntertitial", AdsManager.Instance.asked);
    }

    [Fact]
    public void Level_fail_shows_its_panel_and_asks_for_the_fail_ad_and_counts_only_on_level_2()
    {
        var gm = Load(3);
        // Off level 2 a failure leaves FCounter at 0. Its panel and voice come at once, and its ad
        // comes between 0.7 and 0.9 s.
        gm.level_fail();
        Assert.True(gm.levelfailpanel.activeSelf);
        Assert.Contains("sound: panel_voice", output.ToString());
        Assert.Equal(0, GManager.FCounter);
        Player.Run(0.7f);
        Assert.DoesNotContain("FailAd_Heyzapp_Admob_Unity_Applovin_Startapp", AdsManager.Instance.asked);
        Player.Run(0.2f);
        Assert.Contains("FailAd_Heyzapp_Admob_Unity_Applovin_Startapp", AdsManager.Instance.asked);
    }

    [Fact]
    public void Second_counted_failure_on_level_2_saves_levtwo_and_a_repeat_counts_nothing()
    {
        var gm = Load(2);
        // A second fail in the same scene counts nothing more. Only after retry and a freshly
        // loaded level 2 does FCounter reach 2, which saves levtwo as 1.
        gm.level_fail();
        gm.level_fail();
        Assert.Equal(1, GManager.FCounter);
        Assert.Equal(0, PlayerPrefs.GetInt("levtwo"));
        gm.buttons("retry");
        Load(2).level_fail();
        Assert.Equal(2, GManager.FCounter);
        Assert.Equal(1, PlayerPrefs.GetInt("levtwo"));
    }

    [Fact]
    public void No_panel_sound_at_volume_0()
    {
        MainMenu.issound = false;
        Load(2).level_fail();
        Assert.DoesNotContain("sound:", output.ToString());
    }

    [Theory]
    [InlineData(3, 0, 2100, true)]
    [InlineData(3, 0, 2800, false)]
    [InlineData(3, 1, 2100, false)]
    [InlineData(4, 0, 2100, false)]
    public void Next_offers_the_car_only_on_level_3_with_meri_0_and_2100_coins(int level, int meri, int coins, bool offer)
    {
        // The car is offered only on level 3 with meri 0 and 2100 coins. 2800 coins, meri 1 or
        // level 4 each go straight to scene 2 with iscomp set.
        PlayerPrefs.SetInt("meri", meri);
        PlayerPrefs.SetInt("gamecoins", coins);
        var gm = Load(level);
        gm.levelcomplete.SetActive(true);
        gm.buttons("next");
        Assert.Equal(offer, gm.buy_car_panel.activeSelf);
        Assert.Equal(offer, !gm.levelcomplete.activeSelf);
        Assert.Equal(!offer, GManager.iscomp);
        Assert.Equal(offer ? -1 : 2, Player.sceneLoaded);
    }

    [Fact]
    public void Buy_car_panel_buys_or_goes_on()
    {
        var gm = Load(3);
        // Declining with by() also goes on to scene 2. Buying in a freshly loaded level saves meri
        // as 1 and sets iscarbuy, leaving iscomp false.
        gm.by_car();
        Assert.True(gm.buy_car_panel.activeSelf);
        gm.by();
        Assert.False(gm.buy_car_panel.activeSelf);
        Assert.True(GManager.iscomp);
        Assert.Equal(2, Player.sceneLoaded);
        Load(3).buttons("buy_car");
        Assert.Equal(1, PlayerPrefs.GetInt("meri"));
        Assert.True(GManager.iscarbuy);
        Assert.False(GManager.iscomp);
        Assert.Equal(2, Player.sceneLoaded);
    }

    [Fact]
    public void Rating_or_later_saves_the_choice_and_completes_the_level()
    {
        var gm = Load(2);
        // Rating opens the store page, saves rates as 1 and completes level 2 (levels 2, coins
        // 700). Later on level 4 saves rates as 0 and levels as 4, and adds 300 coins to the 700
        // kept from the first part, giving 1000.
        gm.ratess();
        Assert.True(gm.poprates.activeSelf);
        gm.buttons("rates");
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.cars.simulation.fun.drive", output.ToString());
        Assert.False(gm.poprates.activeSelf);
        Assert.Equal((1, 2, 700), (PlayerPrefs.GetInt("rates"), PlayerPrefs.GetInt("levels"), PlayerPrefs.GetInt("gamecoins")));
        gm = Load(4);
        gm.ratess();
        gm.buttons("later");
        Assert.False(gm.poprates.activeSelf);
        Assert.Equal((0, 4, 1000), (PlayerPrefs.GetInt("rates"), PlayerPrefs.GetInt("levels"), PlayerPrefs.GetInt("gamecoins")));
    }
}
