using UnityEngine;

/// <summary>
/// A failed run's Save Me offer: OK pays and continues the run, Cancel or back shows the results.
/// </summary>
public class H_GameStateSaveMe : State<H_GameStateController>
{
	private H_GameStateSaveMe() { }

	static H_GameStateSaveMe instance;

	public static H_GameStateSaveMe getInstance()
	{
		if (instance == null)
		{
			instance = new H_GameStateSaveMe();
		}
		return instance;
	}

	public override void enter(H_GameStateController owner) { }

	public override void onMessage(H_GameStateController owner, Telegram telegram) { }

	public override void onButtonDown(H_GameStateController owner, MyButton bt) { }

	public override void onButtonUp(H_GameStateController owner, MyButton bt) { }

	public override void onButtonClick(H_GameStateController owner, MyButton bt)
	{
		UISureDialogGetter sure = UISureDialog.instance.uiGetter;
		if (sure != null && bt == sure.btOk)
		{
			if (H_GameStatePlaying.pay(owner.getSaveMePrice()))
			{
				owner.saveMeCount++;
				owner.continueGame();
			}
		}
		else if (sure != null && bt == sure.btCancel)
		{
			decline(owner);
		}
	}

	/// <summary>
	/// Back on the store returns to the offer; back on the offer declines it.
	/// </summary>
	public override bool onBackPress(H_GameStateController owner)
	{
		if (MonoInstance<UISwitcher>.instance.getCurrentUI(true) == UIStore.instance)
		{
			return true;
		}
		decline(owner);
		return false;
	}

	public override void update(H_GameStateController owner, float deltaTime) { }

	/// <summary>
	/// The run ends: the failed screen with its results; endless shows the distance record, the
	/// best already including this run.
	/// </summary>
	static void decline(H_GameStateController owner)
	{
		int distance = (int)H_Taximeter.instance.distance;
		bool isNewRecord = distance > GameData.endless_H_max_distance;
		owner.stateMachine.changeState(H_GameStateOver.getInstance());

		UIGameFailed failed = UIGameFailed.instance;
		failed.refreshResultStat(distance, H_Collector.instance.totalKilledZombieCount, owner.moneyAdd, owner.healthBagsAdd,
			owner.handGrenadeAdd, owner.landmineAdd);
		failed.isShowRecord = owner.isEndless;
		if (owner.isEndless)
		{
			failed.isNewRecord = isNewRecord;
			failed.refreshRocordDistance(distance, GameData.endless_H_max_distance);
		}
		MonoInstance<UISwitcher>.instance.changeUI(failed);
	}
}
