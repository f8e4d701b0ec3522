// Stand-in for the game Wrestling Empire's own classes that the mod patches (Assembly-CSharp.dll), which can't be had here.
// Named as the game names them, each parameter too, since Harmony hands a patch the original's arguments by name.
// Each body is the game's own default: it works through the main camera.
using UnityEngine;

public class Scene_Match_Setup
{
    // Puts the main camera at the match's opening pose
    public static void AdjustCamera()
    {
        Camera.main.transform.position = new Vector3(0, 12, -30);
        Camera.main.transform.rotation = Quaternion.Euler(15, 10, 0);
    }
}

public class ArenaHost
{
    public static Camera BOBMFGJLKLH;

    public static void ICKGKDOKJEN() => BOBMFGJLKLH = Camera.main;

    public static void CBCBDOBPIBJ(GameObject HFNGNNHNFIC) => HFNGNNHNFIC.transform.rotation = Camera.main.transform.rotation;
}

public class ArenaView
{
    public static Camera ArenaCamera;

    public static void DMGJOHGEOKF() => ArenaCamera = Camera.main;

    public static void JIKCOKCCPBE(GameObject HJGHHNAKAPD) => HJGHHNAKAPD.transform.rotation = Camera.main.transform.rotation;
}

public class RotationSource
{
    public float IKGCLCIAOOL, ONCJKLOEGEF;

    public float CLPAMGDJAKN() => Camera.main.transform.eulerAngles.y + Mathf.Atan2(IKGCLCIAOOL, ONCJKLOEGEF) * Mathf.Rad2Deg;
}

public class AimState
{
    public float Horizontal, Vertical;

    public float LCPJNDDEDOP() => Camera.main.transform.eulerAngles.y + Mathf.Atan2(Horizontal, Vertical) * Mathf.Rad2Deg;
}

public class FighterRoster
{
    public GameObject[] CBLJCJMAPGH;

    public float IIADHBINFNF(int FNLOGBBADOD) => ScreenPoint(CBLJCJMAPGH[FNLOGBBADOD]).x;

    public float BFOKIODPEND(int FNLOGBBADOD) => ScreenPoint(CBLJCJMAPGH[FNLOGBBADOD]).y;

    public float MPPLIKGJJNP(int FNLOGBBADOD) => ScreenPoint(CBLJCJMAPGH[FNLOGBBADOD]).z;

    // Where the main camera sees a fighter; 0 for an empty slot
    internal static Vector3 ScreenPoint(GameObject fighter) => fighter == null ? new Vector3() : Camera.main.WorldToScreenPoint(fighter.transform.position);
}

public class PlayerRegistry
{
    public GameObject[] Players;

    public float CHDIFHAKFLC(int DLMFHPGACEP) => FighterRoster.ScreenPoint(Players[DLMFHPGACEP]).x;

    public float OHLBJLHHIHD(int DLMFHPGACEP) => FighterRoster.ScreenPoint(Players[DLMFHPGACEP]).y;

    public float BGMAJCJLLPN(int DLMFHPGACEP) => FighterRoster.ScreenPoint(Players[DLMFHPGACEP]).z;
}
