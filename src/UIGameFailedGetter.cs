/*
 * Holds scene references, as public fields, that UIGameFailed reads to fill, fade and animate the
 * failure screen; when isShowDistance is false, resultAnims needs an entry at DISTANCE_INDEX.
 */
using UnityEngine;

public class UIGameFailedGetter : MonoBehaviour {

    public Transform resultsTrans;
    public MyButton btRestart;
    public MyButton btExit;
    public MyButton btContinue;
    public Animation[] resultAnims;
    public GUITexture[] imgResultIcons;
    public MyText[] txtResultNums;

    public GUIText txtDistance;
    public GUIText txtKilled;
    public GUIText txtMoney;
    public GUIText txtHealthBag;
    public GUIText txtHandGrenade;
    public GUIText txtLandmine;
    public GameObject ojRecord;
    public Animation animRecordCurrent;
    public MyText txtRecordBest;
    public MyText txtRecordCurrent;
    public GUITexture imgRecordCurrentBack;
    public GUITexture imgNewRecord;

    public GameObject ojNoUse;
}
