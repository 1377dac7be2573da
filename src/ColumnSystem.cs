/*
 * Models board data: each ColumnPositionItem holds one slot's animal ID and its state (normal, egg
 * or box), and ColumnSystem keeps twelve of them keyed by slot index. Writing an animal ID fires
 * slot events that the views listen for, while the clear methods change data silently.
 * ColumnSystem also sums production, finds free slots, restores saved boards and picks battle
 * roles from the highest levels.
 */
using System.Collections.Generic;
using UnityEngine;
public class ColumnPositionItem : ABS_SystemItemDataOfLong, ABS_OrderByItem
{
    /// <summary>
    /// -1 marks an empty slot; all emptiness checks compare against it.
    /// </summary>
    public int animal_id = -1;
    private int column_id = 0;
    public int p_index = 0;
    /// <summary>
    /// 0 = normal, 1 = egg, 2 = box. isColumnBox keeps the box state so checkBoxOfInit can restore
    /// type 2 after loading.
    /// </summary>
    private int column_type = 0;
    public bool isColumnBox = false;

    public void setColumnID(int id)
    {
        column_id = id;
    }

    public long getKey()
    {
        return p_index;
    }

    public string getMessage()
    {
        return "位置" + p_index + "上是" + animal_id;
    }

    public bool hasAnimal()
    {
        return animal_id != -1;
    }

    public AnimalDictItem getAnimalItem()
    {
        return AnimalDictSystem.Instance().getAnimalItemOfID(animal_id);
    }
    public void setNoAnimalID()
    {
        setAnimalID(-1);
    }
    public void setAnimalID(int ani_id)
    {
        // Every ID write resets the slot to normal and fires three events; clearData, clearEgg and
        // clearBox change fields without any event.
        column_type = 0;
        animal_id = ani_id;
        GzEventManager.Instance().triggerEvent(EventKey.COLUMN_UPDATE_LV_ITEM, GzEventParam.GetParam(getPositionIndex()));
        GzEventManager.Instance().triggerEvent(EventKey.COLUMN_DATA_CHANGE, GzEventParam.GetParam(getPositionIndex()));
        GzEventManager.Instance().triggerEvent(EventKey.SHOW_TOP_TOP_ADD);
    }

    public string getSpriteName()
    {
        if (hasAnimal())
        {
            return getAnimalItem().getSpriteName();
        }
        else
        {
            return "weizhi";
        }
    }

    public void clearData()
    {
        animal_id = -1;
    }

    public int getAnimalID()
    {
        return animal_id;
    }

    public void upLvLogic(bool runMustEvent = true, int newAnimalID = -1)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("合成");
        // Does nothing at the last dictionary ID. Otherwise the default path takes the next ID
        // (for example 7 becomes 8), so IDs must run in level order; a given newAnimalID is used
        // as is.
        if (isMaxLv())
        {
            return;
        }
        if (newAnimalID == -1)
        {
            sb.append("普通合成 原等级" + animal_id + "新等级" + (animal_id + 1));
            setAnimalID(animal_id + 1);
        }
        else
        {
            sb.append("37级及以上合成 原等级" + animal_id + "新等级" + (newAnimalID));
            setAnimalID(newAnimalID);
        }
        Singleton<GameLogic>.Instance.triggerTaskLogic(TaskSubType.TST_COMBO_ANIMAL);
        // Runs after the ID change, so the max-level check receives the new ID and its level.
        Singleton<GameTempData>.Instance.checkCurStageMaxLv(animal_id, getAnimalItem().lv, newAnimalID);
        GzEventManager.Instance().triggerEvent(EventKey.COLUMN_REFRESH, GzEventParam.GetParam( getPositionIndex()));
    }

    public bool isMaxLv()
    {
        // Any ID at or above the last dictionary entry's ani_id counts as max.
        if (animal_id >= ((AnimalDictItem)(AnimalDictSystem.Instance().getLastItem())).ani_id)
        {
            return true;
        }
        return false;
    }

    public ColumnPositionItem getCopy()
    {
        // Builds a new object from this item's JSON form, rather than returning the same instance.
        return LitJson.JsonMapper.ToObject<ColumnPositionItem>(LitJson.JsonMapper.ToJson(this));
    }

    public int getPositionIndex()
    {
        return p_index;
    }

    public bool hasEgg() {
        return column_type == 1;
    }
    public bool hasBox()
    {
        return column_type == 2;
    }

    public void setColumnType(int type) {
        column_type = type;
        if (type == 2) {
            isColumnBox = true;
        }
    }

    public RewardItem getRewardItem()
    {
        return null;
    }

    public string getAnimalName() {
        return getAnimalItem().animal_img;
    }

    public int getAnimalLv() {
        if (hasAnimal())
        {
            return getAnimalItem().lv;
        }
        return -1;
    }

    public int getIndex()
    {
        return getAnimalLv();
    }

    public void setCopy(ColumnPositionItem item) {
        // setAnimalID zeroes the type first, then the saved type and box flag are applied; if the
        // slot holds an animal, both are reset, so eggs and boxes survive only on empty slots.
        setAnimalID(item.animal_id);
        column_type = item.column_type;
        isColumnBox = item.isColumnBox;
        if (hasAnimal()) {
            column_type = 0;
            isColumnBox = false;
        }
    }

    public void clearEgg() {
        // Only egg slots are cleared, to empty and normal; other slots are left alone.
        if (column_type == 1) {
            column_type = 0;
            animal_id = -1;
        }
    }

    public void clearBox()
    {
        if (column_type == 2)
        {
            column_type = 0;
            animal_id = -1;
        }
        // The flag is cleared even when the slot was not a box.
        isColumnBox = false;
    }

    public void checkBoxOfInit() {
        if(isColumnBox == true)
        {
            setColumnType(2);
        }
    }
}

public class ColumnSystem : ABS_SystemOfVectorOfLongT<ColumnPositionItem>, ABS_SystemItemDataOfLong
{
    private StageModeType smt;
    public int column_id = 0;
    public int curSelectAnimalID = 1;

    public ColumnSystem()
    {
        SystemName = "栏位";
        init();
    }

    public void setStageModeType(StageModeType _smt)
    {
        smt = _smt;
    }
    public void init()
    {
        clear();
        // Twelve slots, each keyed and indexed by its position 0 to 11.
        for (int i = 0; i < 12; i++)
        {
            ColumnPositionItem temp = new ColumnPositionItem();
            temp.setColumnID(i);
            temp.p_index = i;
            putData(temp);
        }
    }
    public ColumnPositionItem getColumnItemOfIndex(int index)
    {
        return getItemOfIndex(index);
    }
    public ColumnPositionItem getColumnItemOfKey(int key)
    {
        return getItemOfKey(key);
    }

    public long getKey()
    {
        return column_id;
    }

    // 获取详细信息
    public string getMessage()
    {
        return getBaseMessage();
    }

    // 获取系统名称 方便不同系统Log调用
    public override string getSystemName()
    {
        return SystemName + column_id;
    }

    public bool hasEmptyPositioin()
    {
        // Counts any slot without an animal as free, egg and box slots included;
        // getEmptyPositioinIndex below excludes those.
        for (int i = 0; i < size(); i++)
        {
            if (getColumnItemOfIndex(i).hasAnimal() == false)
            {
                return true;
            }
        }
        return false;
    }

    public int getEmptyPositioinIndex()
    {
        for (int i = 0; i < size(); i++)
        {
            ColumnPositionItem temp = getColumnItemOfIndex(i);
            // Returns the first slot that has no animal, egg or box, or -1 when none qualifies.
            if (temp.hasAnimal() == false && temp.hasEgg() == false && temp.hasBox() ==false )
            {
                return i;
            }
        }
        return -1;
    }

    public string getCurProduceOfSec()
    {
        string value = "0";
        // Sums per-second coin values as numeric strings through StringMath, skipping slots whose
        // dictionary item is null.
        for (int i = 0; i < size(); i++)
        {
            AnimalDictItem temp = getColumnItemOfIndex(i).getAnimalItem();
            if (temp != null)
            {
                value = StringMath.Add(value,temp.getProduceCoinSec());
            }
        }
        return value;
    }
    public string getCurProduceOfSecOfMinOne() {
        string temp = getCurProduceOfSec();
        // Only the exact string "0" is raised to "1".
        if (temp == "0") {
            temp = "1";
        }
        return temp;
    }

    public void writeDataOfVarSystem(ColumnSystem cs)
    {
        if (cs == null)
        {
            // A null source becomes a fresh twelve-slot system, so every slot is written empty.
            cs = new ColumnSystem();
        }
        for (int i = 0; i < cs.size(); i++) {

            ColumnPositionItem temp = cs.getItemOfIndex(i);
            // Restores the box type from the saved flag before copying into the slot with the same
            // p_index.
            temp.checkBoxOfInit();
            getItemOfIndex(temp.p_index).setCopy(temp);
        }
    }
    public bool isEmpty()
    {
        for (int i = 0; i < size(); i++)
        {
            if (getColumnItemOfIndex(i).hasAnimal())
            {
                return false;
            }
        }
        return true;
    }

    public BattleModeVarRoleSystem getCurStageBattleRole()
    {
        StringBuffer sb = new StringBuffer();
        sb.append("根据当前关卡,获得应得的站位");
        BattleModeVarRoleSystem bmVar = new BattleModeVarRoleSystem();
        sb.append("生成站位系统,并清除数据");
        bmVar.clear();
        // Slots are sorted descending, so the first three are the strongest; this needs at least
        // three slots.
        List<ColumnPositionItem> temp = getAllDataOfDescOrderBy();
        // If even the top slot is empty, a single level-1 role is added.
        if (temp[0].getAnimalLv() == -1)
        {
            sb.append("当前关卡栏位没有任何角色 以1补位");
            bmVar.addBattleModeVarRoleData(1);
        }
        else
        {
            sb.append("有角色");
            for (int i = 0; i < 3; i++)
            {
                int lv = temp[i].getAnimalLv();
                // Levels 38 and up become two level-37 roles, levels 1 to 37 one role each, and
                // the first empty slot stops the loop. Example: top levels 40, 12, -1 give 37, 37,
                // 12, and addEmptyDataToFull then tops the list up.
                if (lv >= 38)
                {
                    bmVar.addBattleModeVarRoleData(37);
                    bmVar.addBattleModeVarRoleData(37);
                    sb.append("有38级的,添加2个" + 37);
                }
                else if (lv >= 1)
                {
                    bmVar.addBattleModeVarRoleData(lv);
                    sb.append("有37级内的,添加1个" + lv);
                }
                else
                {
                    sb.append("没有角色退出" );
                    break;
                }
            }
        }
        sb.append("再执行补齐逻辑");
        bmVar.addEmptyDataToFull();


        sb.append(bmVar.getMessage());

        return bmVar;
    }

    public string getCurProduceOfSecShow()
    {
        return StringMath.getShowString(getCurProduceOfSec());
    }

    public bool notEgg()
    {
        for (int i = 0; i < size(); i++) {
            if (getItemOfIndex(i).hasEgg()) {
                return false;
            }
        }
        return true;
    }
    public void addAnimalOfID(int adi_id) {
      

        // Places the animal in the first slot with no animal, egg or box, and redraws the view at
        // that position.
        ColumnPositionItem cpi = getColumnItemOfIndex(getEmptyPositioinIndex());
        if (cpi != null) {
            ViewColumnPosition main = ViewColumnSystem.Instance().getViewColumnItemOfPosition(cpi.getPositionIndex());
            if (cpi != null)
            {
                cpi.setAnimalID(adi_id);
                main.refresh();
            }
        }

    }


    public void clearEgg() {
        for (int i = 0; i < size(); i++) {
            getItemOfIndex(i).clearEgg();
        }
    }

    public int getMaxLvRoleID() {
        // Starts at 1, so an empty board reports 1.
        int temp = 1;
        for (int i = 0; i < size(); i++) {
            if (getItemOfIndex(i).animal_id > temp) {
                temp = getItemOfIndex(i).animal_id;
            }
        }
        return temp;
    }
}
