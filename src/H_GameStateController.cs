/*
 * Runs one highway session as a singleton MonoBehaviour. Awake wires every UI in uiList to forward
 * button down, up and click events into a StateMachine, then picks endless or career mode and day
 * or night. Start builds that state machine in the prepare state and sets up tasks, audio and fog.
 * Each frame, Update handles the Escape key, advances the current state, and delivers delayed
 * bonus rewards from four parallel queues once their animation timers run out. startGame,
 * continueGame, reset and onGameOver move the session between the prepare, playing, save-me and
 * over states and reset or read shared per-run counters such as moneyAdd and saveMeCount.
 */
using UnityEngine;
using System.Collections.Generic;

public class H_GameStateController : MonoInstance<H_GameStateController>
{
    /// <summary>
    /// Can be set in the Inspector; Awake also turns it on when GameController.gameMode is
    /// ENDLESS_H.
    /// </summary>
    public bool isEndless = false;

    /// <summary>
    /// Index of the current endless stage, which onNewStage uses to pick the day or night flag;
    /// reset puts it back to 0.
    /// </summary>
    public int endlessStage = 0;

    /// <summary>
    /// Per-run pickup totals, shown on the result screen by gameoverImp and zeroed by reset. For
    /// the HUD count, healthBagsAdd is added on top of GameData.healthBags.
    /// </summary>
    public int moneyAdd = 0;
    public int healthBagsAdd = 0;
    public int handGrenadeAdd = 0;
    public int landmineAdd = 0;

    public UIBase[] uiList;
    public StateMachine<H_GameStateController> stateMachine;

    public bool hasPassedThisLevel = false;

    public bool isPauseGame = false;
    public bool isPauseGameProgress = false;

    public bool isLockBackButton = false;

    public bool isShowItemStore = false;

    public GameObject ojFog;

    /// <summary>
    /// Delegates are kept in fields so the same instances are registered with each UI in Awake.
    /// </summary>
    MyButton.ButtonEvent onBtClick;
    MyButton.ButtonEvent onBtDown;
    MyButton.ButtonEvent onBtUp;

    public bool hasResultAnimOver = false;

    public int buySpeedUpCount = 0;

    public int saveMeCount = 0;

    public AnimationCurve curveCarRaiseAccelerate2Angle;
    public AnimationCurve curveCarRaiseSpeed2Power;
    public AnimationCurve curveCarRaiseXOffset;
    public AnimationCurve curveCarSteerFactor;

    public MyCurve mCurveCarSteerFactor;

    public bool hasOver = false;

    /// <summary>
    /// Four parallel queues that addButtonGetSth fills together. Entry n of each list describes one
    /// pending reward, so all four must be added to and removed from in step.
    /// </summary>
    private List<float> remainTimeList = new List<float>();
    private List<MyButton> btList = new List<MyButton>();
    private List<int> bonusAddCountList = new List<int>();
    private List<BonusType> bonusTypeList = new List<BonusType>();

    public bool isNightMode = false;

    /// <summary>
    /// Set only in endless mode, by Awake. onNewStage uses it to choose day or night per stage and
    /// does nothing while it is null.
    /// </summary>
    int[] endlessNightModeFlagList = null;

    /// <summary>
    /// Corner areas given as fractions of the screen: 30% wide and 25% high, at x 0 and x 0.7.
    /// Start converts them to pixels once, and isInDoubleTapRect refuses touches inside them.
    /// </summary>
    Rect[] notDoubleTapRects = new Rect[] { new Rect(0, 0, 0.3f, 0.25f), new Rect(0.7f, 0, 0.3f, 0.25f) };

    void Awake()
    {
        base.Awake();

        mCurveCarSteerFactor = new MyCurve(curveCarSteerFactor, 100, true);

        onBtClick = onButtonClick;
        onBtDown = onButtonDown;
        onBtUp = onButtonUp;

        // Every UI reports its buttons here, and the handlers forward them to stateMachine, which
        // is only created in Start.
        foreach (UIBase ui in uiList)
        {
            ui.registerExternalButtonEvent(onBtClick, onBtDown, onBtUp);
        }

        if (!isEndless && GameController.gameMode == GameMode.ENDLESS_H)
        {
            isEndless = true;
        }

        if (isEndless)
        {
            //检测数据
            DataParser.parseEndless_Highway();

            // The first flag decides the opening stage: a value of 2 means night, and anything
            // else means day.
            endlessNightModeFlagList = MathHelper.getRandomNoRepeatNums(3);

            if (endlessNightModeFlagList[0] == 2)
            {
                isNightMode = true;
            }
            else
            {
                isNightMode = false;
            }
        }
        else
        {
            // Career mode reads night mode from the per-mission list at the current career level.
            isNightMode = GameController.missionNightModeList[GameController.getCareerLevel()];
        }

        GameData.hasFirstEnterGame = true;

        hasOver = false;
        // Loads zombie data here, so any parsing happens before play rather than at the first
        // zombie lookup.
        H_Data.initZombie();

        if (isEndless)
            Platform.flurryEvent_onEnterHighwayEndless();
        else
            Platform.flurryEvent_onEnterHighway(GameController.getCareerLevel());
    }

	// Use this for initialization
	void Start ()
    {
        stateMachine = new StateMachine<H_GameStateController>(this);
        // The session starts in the prepare state; startGame later moves it to playing.
        stateMachine.initState(H_GameStatePrepare.getInstance());

        MonoInstance<UISwitcher>.instance.initUI(UIPrepare.instance);

        MonoInstance<TutorialController>.instance.onHighwayEnter();

        // Money bought through GameController while this scene runs is credited by onBuyMoney.
        GameController.onBuyMoney = onBuyMoney;

        H_UIPlaying.instance.refreshHealthBagNum(GameData.healthBags);

        if (!isEndless)
        {
            H_LevelData currentLevelData = MonoInstance<H_SectionController>.instance.levelData;
            // Career mode only: tasks come from the level that H_SectionController holds. The
            // prepare screen shows them unless tutorials are on and the welcome tutorial is not
            // yet done.
            MonoInstance<H_TaskSystem>.instance.init(currentLevelData.levelTaskIndexList, currentLevelData.levelTaskConditionList);

            if (!GameController.isAddTutorial || MonoInstance<TutorialController>.instance.isTutorialCompleted(TutorialType.H_WELCOM))
            {
                UIPrepare.instance.enableTasksView(true);
            }
            else
            {
                UIPrepare.instance.enableTasksView(false);
            }

            UIPrepare.instance.refreshTasks(MonoInstance<H_TaskSystem>.instance.getCurrentTaskLongNames(), MonoInstance<H_TaskSystem>.instance.getCurrentTaskConditons());
        }
        else
        {
            UIPrepare.instance.enableTasksView(false);
        }

        UIGameComplete.instance.onResultAnimStart = onResultAnimStart;
        UIGameComplete.instance.onResultAnimEnd = onResultAnimEnd;

        MonoInstance<AudioController>.instance.play(AudioType.HIGH_WAY);

        // Example: on a 1280x720 screen, the right rect (0.7, 0, 0.3, 0.25) becomes x 896, y 0,
        // width 384, height 180.
        for (int i = 0; i < notDoubleTapRects.Length; i++ )
        {
            notDoubleTapRects[i] = new Rect(notDoubleTapRects[i].x * Screen.width, notDoubleTapRects[i].y * Screen.height,
                notDoubleTapRects[i].width * Screen.width, notDoubleTapRects[i].height * Screen.height);
        }

        // Night and fog are exclusive: night hides the fog texture and day shows it. This is
        // skipped when the scene has no NightMode.
        if (MonoInstance<NightMode>.instance != null)
        {
            if (isNightMode)
            {
                MonoInstance<NightMode>.instance.setNightState(NightMode.State.NIGHT);
                ojFog.guiTexture.enabled = false;
            }
            else
            {
                MonoInstance<NightMode>.instance.setNightState(NightMode.State.DAY);
                ojFog.guiTexture.enabled = true;
            }
        }
    }
	
	// Update is called once per frame
    void Update()
    {
        // While the small full-screen ad is up, Escape only closes it, and the rest of the frame
        // is skipped, including the state update.
        if (Input.GetKeyDown(KeyCode.Escape) && Platform.isFullScreenSmallShowing())
        {
            Platform.hideFullScreenSmall();
            return;
        }

        // The conditions short-circuit, so handleBackPress runs only when the back key is unlocked
        // and no UI switch is in progress. The current state returns true to allow going back one
        // UI.
        if (!isLockBackButton && Input.GetKeyDown(KeyCode.Escape) && !MonoInstance<UISwitcher>.instance.isUIChanging &&
            stateMachine.handleBackPress())
        {
            MonoInstance<UISwitcher>.instance.backToLastUI();
        }

        stateMachine.update(Time.deltaTime);

        // Time.deltaTime is 0 while pauseGame has set timeScale to 0, so pending rewards wait
        // during a pause.
        for (int i = 0; i < remainTimeList.Count; i++)
        {
            remainTimeList[i] -= Time.deltaTime;
        }
		
		// Drains the queue from the front: each expired head is delivered and removed, and setting
		// i to -1 restarts the loop at index 0 after the increment. It stops at the first head
		// still running, so a later entry that has already expired waits behind it. Example:
		// timers [-0.02, -0.01, 0.4] deliver two rewards and leave one.
		for (int i = 0; i < remainTimeList.Count; i++)
        {
            if (remainTimeList[i] < 0)
            {
                onButtonGetSth(bonusTypeList[0], bonusAddCountList[0], btList[0]);
                remainTimeList.RemoveAt(0);
                btList.RemoveAt(0);
                bonusTypeList.RemoveAt(0);
                bonusAddCountList.RemoveAt(0);

                i = -1;
            }
            else
            {
                break;
            }
        }
    }

    void onButtonDown(MyButton bt)
    {
        stateMachine.handleButtonDown(bt);
    }

    void onButtonUp(MyButton bt)
    {
        stateMachine.handleButtonUp(bt);
    }

    void onButtonClick(MyButton bt)
    {
        stateMachine.handleButtonClick(bt);
    }

    /// <summary>
    /// The task system is told the game started before the state switch; the HUD, car, camera and
    /// launch sound follow.
    /// </summary>
    public void startGame()
    {
        MonoInstance<H_TaskSystem>.instance.onStartGame();

        stateMachine.changeState(H_GameStatePlaying.getInstance());
        MonoInstance<UISwitcher>.instance.changeUI(H_UIPlaying.instance);
        MonoInstance<TutorialController>.instance.onHighwayStart();

        MonoInstance<H_Car>.instance.startDrive();

        MonoInstance<H_CameraController>.instance.showFeature();

        MonoInstance<AudioController>.instance.play(AudioType.CAR_LAUNCH);

        hasOver = false;
    }

    public void continueGame()
    {
        MonoInstance<H_CameraController>.instance.backToOrigin();
        MonoInstance<H_Car>.instance.reset();

        stateMachine.changeState(H_GameStatePlaying.getInstance());
        MonoInstance<UISwitcher>.instance.changeUI(H_UIPlaying.instance);

        // The car stays disabled after the switch to playing; H_GameStatePlaying.update enables it
        // again once the switch back to the HUD has ended.
        MonoInstance<H_Car>.instance.enabled = false;

        // Zeroes both side counters of the zombie creator, then clears road blocks and zombies
        // near the car before play resumes.
        MonoInstance<H_ZombieCreator>.instance.leftCreatedCount = 0;
        MonoInstance<H_ZombieCreator>.instance.rihgtCreatedCount = 0;

        MonoInstance<H_Gun>.instance.reset();

        MonoInstance<H_RoadBlockCreator>.instance.clearNearCarBlock();
        MonoInstance<H_ZombieCreator>.instance.clearNearCarZombie();

        MonoInstance<H_Collector>.instance.enabled = true;

        hasOver = false;
    }

    /// <summary>
    /// Returns every subsystem and all per-run counters to a fresh-run state. isNightMode,
    /// hasPassedThisLevel and the pending bonus queues are left as they are.
    /// </summary>
    public void reset()
    {
        MonoInstance<H_ZombieCreator>.instance.reset();
        MonoInstance<H_RoadBlockCreator>.instance.reset();
        MonoInstance<H_Car>.instance.reset();
        MonoInstance<H_Gun>.instance.reset();
        MonoInstance<H_Taximeter>.instance.reset();
        MonoInstance<H_Collector>.instance.reset();
        H_UIPlaying.instance.stopFlashProgress();
        MonoInstance<H_SectionController>.instance.reset();

        // Stops any camera animation and moves the camera back to the origin of its parent.
        Camera.main.animation.Stop();
        Camera.main.transform.localPosition = Vector3.zero;

        handGrenadeAdd = 0;
        landmineAdd = 0;

        moneyAdd = 0;

        healthBagsAdd = 0;

        buySpeedUpCount = 0;

        saveMeCount = 0;

        endlessStage = 0;

        hasOver = false;
    }

    /// <summary>
    /// hasOver is set at once, while the result handling in gameoverImp runs two seconds later
    /// through Invoke. Invoke uses scaled time, so it waits while the game is paused.
    /// </summary>
    public void onGameOver(bool hasPassed)
    {
        hasOver = true;

        hasPassedThisLevel = hasPassed;

        Invoke("gameoverImp", 2);

        if (hasPassed)
        {
            // A passed run shows the current mission's bonus for 1.5 seconds; in career mode,
            // gameoverImp adds the same amount to moneyAdd.
            MonoInstance<InfoHintController>.instance.showTxt("Mission Complete Bonus\n" + GameController.missionBonusList[GameController.getCareerLevel()], 1.5f);
        }
    }

    /// <summary>
    /// A career win records stats, stars and rewards before the screen change. Any pass then goes
    /// to the over state and the result UI. Any failure goes to the save-me state with a priced
    /// confirmation whose buttons reach the state machine through onButtonClick.
    /// </summary>
    void gameoverImp()
    {
        if (hasPassedThisLevel && !isEndless)
        {
            Platform.flurryEvent_onExitHighway(GameController.getCareerLevel(), true);

            //任务统计-------------------------
            UIGameComplete.instance.currentMission = GameController.getCareerLevel();

            moneyAdd += GameController.missionBonusList[GameController.getCareerLevel()];

            MonoInstance<H_TaskSystem>.instance.onEndGame();

            // One star for passing plus one per completed task; for example, two finished tasks
            // give 3 stars. Only at 3 stars, and once per mission, is a free lottery spin granted.
            int starCount = 1 + MonoInstance<H_TaskSystem>.instance.getCurrentCompleteCount();
            if (starCount == 3 && !GameController.hasCurrentMissionFreeLottery())
            {
                GameData.remainRotateTableCount++;
                GameController.useCurrentMissionFreeLottery();
                UIGameComplete.instance.willShowFreeLottery = true;
            }

            GameController.completeCurrentMission(starCount);

            UIGameComplete.instance.setStarCount(starCount);
            UIGameComplete.instance.refreshTasks(MonoInstance<H_TaskSystem>.instance.getCurrentTaskShortNames(),
                MonoInstance<H_TaskSystem>.instance.getCurrentTaskProgressStrs(), MonoInstance<H_TaskSystem>.instance.getCurrentTaskCompleteFlags());
            //------------------------------

            UIGameComplete.instance.refreshResultStat((int)MonoInstance<H_Taximeter>.instance.distance, MonoInstance<H_Collector>.instance.totalKilledZombieCount,
            moneyAdd, healthBagsAdd, handGrenadeAdd, landmineAdd);
        }

        if (hasPassedThisLevel)
        {
            stateMachine.changeState(H_GameStateOver.getInstance());
            MonoInstance<UISwitcher>.instance.changeUI(UIGameComplete.instance);
        }
        else
        {
            stateMachine.changeState(H_GameStateSaveMe.getInstance());

            UISureDialog.instance.isAddToUIStack = true;
            UISureDialog.instance.showSureDialog(getSaveMePrice() + " Save Me?", onButtonClick, false);
        }
    }

    public int getSaveMePrice()
    {
        // The price comes from GameController, based on how many save-mes were used this run;
        // reset sets saveMeCount back to 0.
        return GameController.getSaveMePrice(saveMeCount);
    }

    public int getSpeedUpPrice()
    {
        // Grows linearly with purchases made: 500, then 2000, then 3500.
        return 1500 * buySpeedUpCount + 500;
    }

    public void showSpeedUpPurcaseSure()
    {
        UISureDialog.instance.isAddToUIStack = true;
        UISureDialog.instance.showSureDialog(getSpeedUpPrice() + " Fill Up?", onButtonClick, true);
    }

    /// <summary>
    /// Each entry i of bonusProbabilityList is rolled independently, and i is cast to BonusType, so
    /// both lists must follow the BonusType order. Several bonuses can drop from one call.
    /// </summary>
    public void onBonus(Vector3 worldPos, float[] bonusProbabilityList,
        Vector2[] bonusCountRangeList)
    {
        // Converted to screen pixels and then divided by the screen size, giving a 0-to-1 position
        // for the hint object.
        worldPos = Camera.main.WorldToScreenPoint(worldPos);
        worldPos = new Vector3(worldPos.x / Screen.width, worldPos.y / Screen.height, 0);

        int bonusIndex = 0;

        for (int i = 0; i < bonusProbabilityList.Length; i++)
        {
            if (MathHelper.isProbabilityTrue(bonusProbabilityList[i]))
            {
                GameObject oj = MonoInstance<FactoryController>.instance.create(ObjectType.UI_BONUS_HINT, worldPos);

                UIBonusHint hint = oj.GetComponent<UIBonusHint>();

                if (hint != null)
                {
                    Vector2 countRange = bonusCountRangeList[i];

                    // Random.Range on floats can return either end of the range. The value is then
                    // rounded; for example, a range of (2, 5) that yields 3.6 gives 4.
                    float randomCount = Random.Range(countRange.x, countRange.y);
                    int count = Mathf.RoundToInt(randomCount);

                    hint.setAddCount(count);
                    hint.setBonusType((BonusType)i);

                    // Default delay. The cases that fly the hint to a HUD element replace it with
                    // the duration that playAnim returns.
                    float remainTime = 1;

                    switch ((BonusType)i)
                    {
                        // Money, grenades and mines are counted immediately. Health bags, ammo and
                        // speed-up are queued and applied only when their fly animation ends.
                        case BonusType.MONEY:
                            moneyAdd += count;
                            hint.playAnim();
                            bonusIndex++;
                            break;

                        case BonusType.HEALTH_BAG:
                            remainTime = hint.playAnim(H_UIPlaying.instance.uiGetter.btHealthAdd.getCenterPos());
                            addButtonGetSth((BonusType)i, count, H_UIPlaying.instance.uiGetter.btHealthAdd, remainTime);
                            break;

                        case BonusType.HAND_GRENADE:
                            handGrenadeAdd += count;
                            hint.playAnim();
                            // bonusIndex counts hints already placed at this spot: money and
                            // grenades increment it, while mines only read it. Each later hint
                            // shifts right by 0.05 of the screen width.
                            if (bonusIndex != 0)
                            {
                                oj.transform.position += Vector3.right * bonusIndex * 0.05f;
                            }
                            bonusIndex++;
                            break;

                        case BonusType.LAND_MINE:
                            if (bonusIndex != 0)
                            {
                                oj.transform.position += Vector3.right * bonusIndex * 0.05f;
                            }
                            landmineAdd += count;
                            hint.playAnim();
                            break;

                        case BonusType.AMMO:
                            // Ammo ranges are read as fractions: a roll of 0.257 gives 25, clamped
                            // to 1..100 percent. onButtonGetSth divides by 100 again.
                            int percent = (int)(randomCount * 100);
                            percent = Mathf.Clamp(percent, 1, 100);
                            hint.setAddPercent(percent);
                            remainTime = hint.playAnim(H_UIPlaying.instance.uiGetter.imgCollectProgress.transform.position);
                            addButtonGetSth((BonusType)i, percent, null, remainTime);
                            break;

                        case BonusType.SPEED_UP:
                            remainTime = hint.playAnim(H_UIPlaying.instance.uiGetter.btSpeedUp.getCenterPos());
                            addButtonGetSth((BonusType)i, count, H_UIPlaying.instance.uiGetter.btSpeedUp, remainTime);
                            break;
                    }

                }
            }
        }
    }

    /// <summary>
    /// The only place that fills the reward queues, which keeps the four lists the same length.
    /// </summary>
    void addButtonGetSth(BonusType type, int count, MyButton bt, float time)
    {
        bonusTypeList.Add(type);
        bonusAddCountList.Add(count);
        btList.Add(bt);
        remainTimeList.Add(time);
    }

    void onButtonGetSth(BonusType type, int count, MyButton bt)
    {
        switch (type)
        {
            case BonusType.HEALTH_BAG:
                healthBagsAdd += count;
                // The HUD shows stored bags plus those collected this run.
                H_UIPlaying.instance.refreshHealthBagNum(GameData.healthBags + healthBagsAdd);
                break;

            case BonusType.AMMO:
                MonoInstance<H_Collector>.instance.addAmmoProgress(count / 100.0f);
                break;
          
            case BonusType.SPEED_UP:
                MonoInstance<H_Car>.instance.addSpeedUp(count);
                break;
        }

        // Ammo rewards pass no button, so no button animation plays for them.
        if (bt != null)
        {
            bt.animation.Play("button_get_sth");
        }
    }

    public void pauseGame()
    {
        // A timeScale of 0 also stops time-driven work such as the reward timers and the Invoke in
        // onGameOver.
        Time.timeScale = 0;
        MonoInstance<H_Car>.instance.enabled = false;

        isPauseGame = true;
    }

    public void resumeGame()
    {
        Time.timeScale = 1;
        MonoInstance<H_Car>.instance.enabled = true;

        isPauseGame = false;
    }

    /// <summary>
    /// Set as GameController.onBuyMoney in Start. It saves immediately and refreshes both store
    /// views.
    /// </summary>
    public void onBuyMoney(int _money)
    {
        GameData.money += _money;
        GameData.saveAllData();
        UIStore.instance.refreshMoney(GameData.money);
        UIItemStoreDialog.instance.refreshMoney(GameData.money);
        MonoInstance<AudioController>.instance.play(AudioType.GET_MONEY);
    }

    /// <summary>
    /// Plays the show or hide animation only when the fog texture's enabled state differs from the
    /// request, so repeated calls do nothing.
    /// </summary>
    public void enableFog(bool isEnable)
    {
        if (isEnable)
        {
            if (!ojFog.guiTexture.enabled)
            {
                ojFog.animation.Play("ui_fog_show");
            }
        }
        else
        {
            if (ojFog.guiTexture.enabled)
            {
                ojFog.animation.Play("ui_fog_hide");
            }
        }
    }

    void OnApplicationFocus(bool focus)
    {
        // The focus value is not read, so this runs on gaining and on losing focus alike. It only
        // runs when the state machine exists, home-press pausing is enabled and back handling is
        // unlocked.
        if (stateMachine != null && GameController.isHomePressPauseGame && !isLockBackButton)
        {
            stateMachine.handleHomePress();
        }
    }


    void onResultAnimStart()
    {
        if (GameController.isLog)
        {
            Debug.Log("onResultAnimStart");
        }

        hasResultAnimOver = false;

        // Blocks input on all widgets until onResultAnimEnd clears it.
        UIWidget.isAllIgnoreInput = true;
    }

    void onResultAnimEnd()
    {
        if (GameController.isLog)
        {
            Debug.Log("onResultAnimEnd");
        }

        UIWidget.isAllIgnoreInput = false;

        hasResultAnimOver = true;

        // At most one dialog opens: the limited-time offer takes precedence over the rate dialog,
        // and only the shown dialog's flag is cleared.
        if (GameController.willAutoShowLimitedTimeOffer)
        {
            MonoInstance<UISwitcher>.instance.changeUI(UILimitedTimeOfferDialog.instance);
            GameController.willAutoShowLimitedTimeOffer = false;
        }
        else if (GameController.willAutoShowRateDialog)
        {
            GameController.willAutoShowRateDialog = false;
            MonoInstance<UISwitcher>.instance.changeUI(UIRateDialog.instance);
        }

        MonoInstance<TutorialController>.instance.onGameComplete();

        UIGameComplete.instance.showUnlockHint(GameController.endGameUnlockHint);
    }

    public bool isInDoubleTapRect(Vector2 touchPos)
    {
        // Without button controls, the whole screen accepts double taps; with them, taps in either
        // corner rect are refused.
        if (!GameData.isHighwayButtonCtrl)
            return true;

        for (int i = 0; i < notDoubleTapRects.Length; i++)
        {
            if (MathHelper.isInRect(notDoubleTapRects[i], touchPos))
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Called per endless stage. The flag list cycles with endlessStage modulo its length; with
    /// three flags, stage 4 uses flag 1. A lerp and a fog change start only when day or night
    /// actually switches.
    /// </summary>
    public void onNewStage()
    {
        if (endlessNightModeFlagList != null && endlessNightModeFlagList.Length > 0)
        {
            if (endlessNightModeFlagList[endlessStage % endlessNightModeFlagList.Length] == 2)
            {
                if (!isNightMode)
                {
                    MonoInstance<NightMode>.instance.startLerpDay2Night();
                    enableFog(false);
                }
                isNightMode = true;
            }
            else
            {
                if(isNightMode)
                {
                    MonoInstance<NightMode>.instance.startLerpNight2Day();
                    enableFog(true);
                }
                isNightMode = false;
            }
        }
    }
}
