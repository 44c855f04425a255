/*
 * Holds scene references, as public fields, for the game-complete screen: retry, next and lottery
 * buttons, star images and containers, task clips, names and star textures for both states, result
 * clips, icons and numbers, stat texts, and lottery and unlock-hint elements; it has no logic.
 */
using UnityEngine;

public class UIGameCompleteGetter : MonoBehaviour {
    public MyButton btRetry;
    public MyButton btNext;
    public MyButton btLottery;
    public GUITexture[] imgStars;
    public GUITexture[] imgStarWaves;
    public GameObject[] ojStarContainers;

    public Animation[] taskAnims;
    public MyText[] txtTaskNames;
    public GUITexture[] imgTaskStars;
    public Texture texStarEnable;
    public Texture texStarDisable;

    public Animation[] resultAnims;
    public GUITexture[] imgResultIcons;
    public MyText[] txtResultNums;


    public GUIText txtDistance;
    public GUIText txtKilled;
    public GUIText txtMoney;
    public GUIText txtHealthBag;
    public GUIText txtHandGrenade;
    public GUIText txtLandmine;

    public GUITexture imgFreeLottery;
    public GameObject ojNoUse;
    public GUIText txtTitle;
    public GameObject ojUnlockHint;
    public GUIText txtUnlockHint; //解锁地图奖励描述
    public GUIText txtLotteryCount;

}
