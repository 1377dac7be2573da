/*
 * Static animal table keyed by ani_id, reached through a lazily created singleton that offers
 * typed lookups by id, by position and by level.
 */
using UnityEngine;
using LitJson;



		public class AnimalDictSystem : ABS_SystemOfVectorOfLong {
    //没有动物时的标记
	public const int NOT_ANIMAL =-1;
	public const int COLUMN_TYPE_ANI = 0;
	public const int COLUMN_TYPE_EGG = 1;
	public const int COLUMN_TYPE_BOX = 2;
		private static AnimalDictSystem instance;
		public AnimalDictSystem()
		{
		}
			
		public static AnimalDictSystem Instance()
		{
			if (instance == null)
			{
				instance = new AnimalDictSystem();
			}
			return instance;
		}
			

		public AnimalDictItem getAnimalItemOfID(int id)
		{
				return (AnimalDictItem)getItemOfKey (id);
		}
			
		public AnimalDictItem getAnimalItemOfIndex(int index)
		{
				return (AnimalDictItem)getItemOfIndex (index);
		}

    /// <summary>
    /// 取最大的级数
    /// </summary>
    /// <returns></returns>
    public int getMaxLv()
    {
        // Reads the level of the last stored row, which is the maximum only while rows are stored
        // in rising level order.
        return (getLastItem() as AnimalDictItem).lv;
    }
    public AnimalDictItem getAnimalItemOfLv(int lv)
    {
        // Looks up by id, so it returns the animal of that level only while ids equal levels.
        return getAnimalItemOfID(lv);
    }


    }
