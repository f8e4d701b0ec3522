// Does the host's part: lays out a scene as the game and a custom arena would, loads the plugin as BepInEx does,
// then calls each patched method of the game as the game would and prints what comes back.
using System;
using ArenaCamera_Mod;
using UnityEngine;

// Camera.main only finds a Camera on an object tagged MainCamera, so this stays the game's default
// camera.
var mainCamera = new GameObject("Main Camera") { tag = "MainCamera" };
mainCamera.AddComponent<Camera>();
mainCamera.AddComponent<AudioListener>();
mainCamera.transform.position = new Vector3(0, 10, -25);
mainCamera.transform.rotation = Quaternion.Euler(20, 0, 0);

// Its listener is switched off right after being added, so only the main camera's listener is on
// at the start.
var customCamera = new GameObject("CustomArenaCamera");
customCamera.AddComponent<Camera>();
customCamera.AddComponent<AudioListener>().enabled = false;
customCamera.transform.position = new Vector3(-6, 4, -12);
customCamera.transform.rotation = Quaternion.Euler(15, 25, 0);

// The null third slot runs the empty-slot path, where ScreenPoint returns (0, 0, 0) without using
// any camera.
GameObject[] fighters = { new GameObject("Fighter 1"), new GameObject("Fighter 2"), null };
fighters[0].transform.position = new Vector3(1, 1, 0);
fighters[1].transform.position = new Vector3(-2, 1, 3);

// AddComponent runs Awake and then OnEnable, so the settings printed next are the ones read from
// or written to the config file.
var plugin = new GameObject("BepInEx_Manager").AddComponent<ArenaCameraPlugin>();
Console.WriteLine($"Settings: AntiAliasing {QualitySettings.antiAliasing}, LightmapsMode {LightmapSettings.lightmapsMode}, ShadowDistance {QualitySettings.shadowDistance}");
Console.WriteLine($"Custom camera: position {customCamera.transform.position}, angles {customCamera.transform.eulerAngles}");

ArenaHost.ICKGKDOKJEN();
ArenaView.DMGJOHGEOKF();
Console.WriteLine($"Hand-off: ArenaHost {ArenaHost.BOBMFGJLKLH.gameObject.name}, ArenaView {ArenaView.ArenaCamera.gameObject.name}");

var banner = new GameObject("Banner");
// The listener states are printed right after this call; the tests expect the custom camera's
// listener to be turned on.
ArenaHost.CBCBDOBPIBJ(banner);
Console.WriteLine($"Facing (ArenaHost): {banner.transform.eulerAngles}; listener on: main {mainCamera.GetComponent<AudioListener>().enabled}, custom {customCamera.GetComponent<AudioListener>().enabled}");
// Resetting the rotation makes the second call's effect visible on its own.
banner.transform.rotation = Quaternion.Euler(0, 0, 0);
ArenaView.JIKCOKCCPBE(banner);
Console.WriteLine($"Facing (ArenaView): {banner.transform.eulerAngles}");

// Atan2(1, 1) adds 45° to a camera's yaw. The tests expect the custom camera's yaw here, so 25 +
// 45 = 70, against 0 + 45 through the main camera.
var rotationSource = new RotationSource { IKGCLCIAOOL = 1, ONCJKLOEGEF = 1 };
Console.WriteLine($"Aim, stick (1, 1): RotationSource {rotationSource.CLPAMGDJAKN():F2}, AimState {new AimState { Horizontal = 1, Vertical = 1 }.LCPJNDDEDOP():F2}");

var roster = new FighterRoster { CBLJCJMAPGH = fighters };
var registry = new PlayerRegistry { Players = fighters };
for (int slot = 0; slot < fighters.Length; slot++)
{
    Console.WriteLine($"Slot {slot}: FighterRoster ({roster.IIADHBINFNF(slot):F2}, {roster.BFOKIODPEND(slot):F2}, {roster.MPPLIKGJJNP(slot):F2}), " +
        $"PlayerRegistry ({registry.CHDIFHAKFLC(slot):F2}, {registry.OHLBJLHHIHD(slot):F2}, {registry.BGMAJCJLLPN(slot):F2})");
}

// The game's version moves the main camera to (0, 12, -30) at Euler(15, 10, 0). The tests expect
// the custom camera to end where the main camera is.
Scene_Match_Setup.AdjustCamera();
Console.WriteLine($"Match setup: main camera {mainCamera.transform.position} {mainCamera.transform.eulerAngles}, custom camera {customCamera.transform.position} {customCamera.transform.eulerAngles}");

// Setting enabled to false sends OnDisable, and the tests expect the patches to be gone
// afterwards. The next line reads whatever yaw the main camera then has.
plugin.enabled = false;
Console.WriteLine($"Aim, stick (1, 1), the game's own: RotationSource {rotationSource.CLPAMGDJAKN():F2}");
