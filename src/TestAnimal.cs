/*
 * Debug component driven from the inspector. Each public bool, once ticked, is cleared by the next
 * Update and runs its test once, writing results through Debug.LogError.
 */
using UnityEngine;

public class TestAnimal : MonoBehaviour {

	/// <summary>
	/// 测试动物变量的工厂管理系统
	/// </summary>
	public bool testVarAnimal = false;

	/// <summary>
	/// 工厂管理系统
	/// </summary>
	public bool testColumnSystem = false;

	public bool initColumnData = false;

	public TestBattleAni testeBattleAnimal;

	public bool testStringMath = false;

	public bool testCreateEgg = false;

	// Use this for initialization
	void Start () {
	
	}

    public void initDefault()
    {
        TestBattleAni.initStageData();
    }
	
	// Update is called once per frame
	void Update () {
		if (testVarAnimal) {
			// The flag is cleared before the call, so each test runs for only one frame even if it
			// throws.
			testVarAnimal = false;
			testVarAnimalLogic ();
		}
		if (testColumnSystem) {
			testColumnSystem = false;
			testColumnSystemLogic ();

		}

		if (initColumnData) {
			initColumnData = false;
			initColumnDataLogic ();
		}
		if (testStringMath ) {
			testStringMath = false;
			testStringMathLogic ();
		}
		if (testCreateEgg)
        {
			testCreateEgg = false;
			testCreateEggLogic ();
		}

	}

	public void testVarAnimalLogic()
	{
		AnimalVarItem avi = null;
		AnimalVarSystem avs = AnimalVarManager.Instance().getDefaultStageAniamlVarSystem();
		// Re-runs init, then puts items for ids 1 to 37, each priced by check, before logging the
		// encoded system.
		avs.init ();
		for (int i = 0; i < 37; i++) {
			avi = new AnimalVarItem ();
			avi.animal_id = 1 + i;
			avi.check ();
			avs.putData (avi);
		}
		Debug.LogError (avs.encode());
	
	}

	public void testColumnSystemLogic()
	{
		Debug.LogError (ColumnManager.Instance().getCurColumnSystem().encode());
	}

	public void initColumnDataLogic()
	{
		ColumnSystem cs = (ColumnManager.Instance().getCurColumnSystem());
			// Puts animal 1 in the first column, refreshes ViewColumnSystem, then raises event
			// 21000.
			cs.getColumnItemOfIndex (0).setAnimalID (1);
			Debug.LogError (cs.getMessage());
		ViewColumnSystem.Instance ().checkData ();

		GzEventManager.Instance().triggerEvent (21000, null);

	}

    public int eggIndex = -1;
	public void testStringMathLogic()
	{
		// Both operands are equal, so the log shows isBigger's result for a tie.
		string rightValue = "1234";
		string leftValue = "1234";
		Debug.LogError (StringMath.isBigger(rightValue,leftValue));
	}

	public void testCreateEggLogic()
    {
        // -1 means no egg index, so addEggLogic gets a null parameter; otherwise the index is
        // wrapped in a GzEventParam.
        if (eggIndex == -1)
        {
            Singleton<GameLogic>.Instance.addEggLogic(null, false);
        }
        else
        {
            Singleton<GameLogic>.Instance.addEggLogic(GzEventParam.GetParam((object)eggIndex, null),false);
        }
    }
}
