using System;
using System.Collections.Generic;
using System.IO;
using ArenaCamera_Mod;
using BepInEx;
using UnityEngine;
using Xunit;

// One class, so that the tests don't run in parallel: Harmony's patches and the engine's settings are process-wide
public class JobTests : IDisposable
{
    /// <summary>
    /// Each test gets an empty folder, so no config file exists unless the test writes one.
    /// </summary>
    private readonly string configFolder = Directory.CreateTempSubdirectory().FullName;
    private readonly TextWriter console = Console.Out;
    private readonly StringWriter log = new StringWriter();
    /// <summary>
    /// GameObject.Scene is static and shared by every test, so each object made here is tracked and
    /// destroyed in Dispose. Otherwise Camera.main and lookups by name would see objects left over
    /// from earlier tests.
    /// </summary>
    private readonly List<GameObject> scene = new List<GameObject>();
    private readonly GameObject mainCamera, customCamera, fighter;
    /// <summary>
    /// Load sets this. Dispose disables it, so each test calls Load.
    /// </summary>
    private ArenaCameraPlugin plugin;

    // The scene as the example lays it out: the main camera at (0, 10, -25) facing +z, the custom one at (0, 0, -10) with yaw 30
    public JobTests()
    {
        // The BaseUnityPlugin constructor reads Paths.ConfigPath, so this must be set before Load.
        Paths.ConfigPath = configFolder;
        // The console is redirected before any plugin output, so the log can be checked.
        Console.SetOut(log);
        mainCamera = Make("Main Camera");
        mainCamera.tag = "MainCamera";
        mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<AudioListener>();
        mainCamera.transform.position = new Vector3(0, 10, -25);
        customCamera = Make("CustomArenaCamera");
        customCamera.AddComponent<Camera>();
        // The Facing test expects this listener to be turned on and the main camera's to be turned
        // off.
        customCamera.AddComponent<AudioListener>().enabled = false;
        customCamera.transform.position = new Vector3(0, 0, -10);
        // Its eulerAngles read back as (20, 30, 0). The aim tests use the yaw of 30.
        customCamera.transform.rotation = Quaternion.Euler(20, 30, 0);
        fighter = Make("Fighter");
        fighter.transform.position = new Vector3(1, 2, 0);
    }

    public void Dispose()
    {
        plugin.enabled = false;
        // Destroy takes each object out of GameObject.Scene.
        scene.ForEach(UnityEngine.Object.Destroy);
        Console.SetOut(console);
        Directory.Delete(configFolder, true);
    }

    private GameObject Make(string name)
    {
        var obj = new GameObject(name);
        scene.Add(obj);
        return obj;
    }

    // As BepInEx loads a plugin: Awake binds the config, OnEnable patches
    private void Load() => plugin = Make("BepInEx_Manager").AddComponent<ArenaCameraPlugin>();

    /// <summary>
    /// Each component may differ by up to 0.01.
    /// </summary>
    private static void AssertNear(Vector3 expected, Vector3 actual)
    {
        Assert.Equal(expected.x, actual.x, 0.01);
        Assert.Equal(expected.y, actual.y, 0.01);
        Assert.Equal(expected.z, actual.z, 0.01);
    }

    [Fact]
    public void Load_AppliesTheConfigFile_OrWritesItWithDefaults()
    {
        // The file name is the plugin's GUID plus .cfg, the path that BaseUnityPlugin hands to
        // ConfigFile.
        string file = Path.Combine(configFolder, "ArenaCamera.Mod.cfg");
        // ConfigFile skips the line that starts with #. It parses 150.5 with the invariant culture
        // and reads the enum by its name.
        File.WriteAllText(file, "[Camera]\n# edited\nAntiAliasing = 8\nLightmapsMode = NonDirectional\nShadowDistance = 150.5\n");
        Load();
        Assert.Equal((8, LightmapsMode.NonDirectional, 150.5f), (QualitySettings.antiAliasing, LightmapSettings.lightmapsMode, QualitySettings.shadowDistance));
        Assert.Contains("Loaded WECustomArenaCamera!", log.ToString());

        // The first instance is disabled before a second one loads. With the file gone, Bind falls
        // back to the defaults and writes them out.
        plugin.enabled = false;
        File.Delete(file);
        Load();
        Assert.Equal((4, LightmapsMode.CombinedDirectional, 900f), (QualitySettings.antiAliasing, LightmapSettings.lightmapsMode, QualitySettings.shadowDistance));
        // Bind writes the value through Convert.ToString, so the enum is saved by its name.
        Assert.Contains("LightmapsMode = CombinedDirectional", File.ReadAllText(file));
    }

    [Fact]
    public void Unload_GivesTheGamesOwnResultAgain()
    {
        Load();
        var stick = new RotationSource { IKGCLCIAOOL = 1, ONCJKLOEGEF = 1 };
        // 75 is the custom camera's yaw of 30 plus Atan2(1, 1), which is 45.
        Assert.Equal(75, stick.CLPAMGDJAKN(), 0.01);
        plugin.enabled = false;
        // Once the plugin is disabled, the main camera's yaw of 0 plus 45 comes back.
        Assert.Equal(45, stick.CLPAMGDJAKN(), 0.01);
        Assert.Contains("Unloaded WECustomArenaCamera!", log.ToString());
    }

    [Fact]
    public void MatchSetup_PutsTheCustomCameraWhereTheMainCameraIs()
    {
        Load();
        Scene_Match_Setup.AdjustCamera();
        AssertNear(mainCamera.transform.position, customCamera.transform.position);
        AssertNear(mainCamera.transform.eulerAngles, customCamera.transform.eulerAngles);
    }

    [Fact]
    public void HandOff_CachesTheCustomCamera()
    {
        Load();
        ArenaHost.ICKGKDOKJEN();
        ArenaView.DMGJOHGEOKF();
        // Assert.Same checks for the same Camera instance, not just an equal one.
        Assert.Same(customCamera.GetComponent<Camera>(), ArenaHost.BOBMFGJLKLH);
        Assert.Same(customCamera.GetComponent<Camera>(), ArenaView.ArenaCamera);
    }

    [Fact]
    public void Facing_LooksTheWayTheCustomCameraLooks_AndMovesTheListener()
    {
        Load();
        GameObject hostBanner = Make("Host banner"), viewBanner = Make("View banner");
        ArenaHost.CBCBDOBPIBJ(hostBanner);
        ArenaView.JIKCOKCCPBE(viewBanner);
        AssertNear(new Vector3(20, 30, 0), hostBanner.transform.eulerAngles);
        AssertNear(new Vector3(20, 30, 0), viewBanner.transform.eulerAngles);
        Assert.True(customCamera.GetComponent<AudioListener>().enabled);
        Assert.False(mainCamera.GetComponent<AudioListener>().enabled);

        // With the custom camera gone, the tests expect the main camera's rotation (0, 0, 0) and
        // its listener to be on again.
        UnityEngine.Object.Destroy(customCamera);
        ArenaHost.CBCBDOBPIBJ(hostBanner);
        AssertNear(new Vector3(0, 0, 0), hostBanner.transform.eulerAngles);
        Assert.True(mainCamera.GetComponent<AudioListener>().enabled);
    }

    [Fact]
    public void Aim_IsTheCustomCamerasYawPlusTheStickAngle()
    {
        Load();
        Assert.Equal(30 + 45, new RotationSource { IKGCLCIAOOL = 1, ONCJKLOEGEF = 1 }.CLPAMGDJAKN(), 0.01);
        // Atan2(-1, -1) is -135°. The sum is not wrapped, so the expected value is -105.
        Assert.Equal(30 - 135, new AimState { Horizontal = -1, Vertical = -1 }.LCPJNDDEDOP(), 0.01);
    }

    [Fact]
    public void ScreenPosition_ComesThroughTheCustomCamera_ZeroForAnEmptySlot()
    {
        Load();
        // With no rotation, the offset is the fighter's (1, 2, 0) minus the camera's (0, 0, -10),
        // which is (1, 2, 10). The focal length is 540 / tan 30° = 935.31, so x = 960 + 93.53 and
        // y = 540 + 187.06.
        customCamera.transform.rotation = Quaternion.Euler(0, 0, 0);
        GameObject[] slots = { fighter, null };
        var roster = new FighterRoster { CBLJCJMAPGH = slots };
        var registry = new PlayerRegistry { Players = slots };
        // The fighter stands (1, 2) off the camera's axis at depth 10; 935.31 px is the focal length of a 60° view 1080 px high
        AssertNear(new Vector3(1053.53f, 727.06f, 10), new Vector3(roster.IIADHBINFNF(0), roster.BFOKIODPEND(0), roster.MPPLIKGJJNP(0)));
        AssertNear(new Vector3(1053.53f, 727.06f, 10), new Vector3(registry.CHDIFHAKFLC(0), registry.OHLBJLHHIHD(0), registry.BGMAJCJLLPN(0)));
        // An empty slot gives the zero vector.
        AssertNear(new Vector3(0, 0, 0), new Vector3(roster.IIADHBINFNF(1), roster.BFOKIODPEND(1), roster.MPPLIKGJJNP(1)));
        AssertNear(new Vector3(0, 0, 0), new Vector3(registry.CHDIFHAKFLC(1), registry.OHLBJLHHIHD(1), registry.BGMAJCJLLPN(1)));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void NoCustomCamera_OrOneWithoutACamera_GivesTheGamesOwnResult(bool objectWithoutCamera)
    {
        // The custom camera is removed before Load. In the true case, an object with the same name
        // but no Camera takes its place.
        UnityEngine.Object.Destroy(customCamera);
        if (objectWithoutCamera) Make("CustomArenaCamera");
        Load();
        // This is the main camera's yaw of 0 plus 45.
        Assert.Equal(45, new RotationSource { IKGCLCIAOOL = 1, ONCJKLOEGEF = 1 }.CLPAMGDJAKN(), 0.01);
        Assert.Equal(45, new AimState { Horizontal = 1, Vertical = 1 }.LCPJNDDEDOP(), 0.01);
        ArenaHost.ICKGKDOKJEN();
        ArenaView.DMGJOHGEOKF();
        Assert.Same(mainCamera.GetComponent<Camera>(), ArenaHost.BOBMFGJLKLH);
        Assert.Same(mainCamera.GetComponent<Camera>(), ArenaView.ArenaCamera);
        // Through the main camera the fighter stands (1, -8) off the axis at depth 25
        GameObject[] slots = { fighter };
        // x = 960 + 935.31 × 1 / 25 = 997.41, and y = 540 − 935.31 × 8 / 25 = 240.70.
        Assert.Equal(997.41, new FighterRoster { CBLJCJMAPGH = slots }.IIADHBINFNF(0), 0.01);
        Assert.Equal(240.70, new PlayerRegistry { Players = slots }.OHLBJLHHIHD(0), 0.01);
    }
}
