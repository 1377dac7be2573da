/// <summary>
/// Groups the sound entries of one SoundType. Its key is that type as an int, which is how
/// GzSoundResManager's map finds it, and getMessage puts the type in front of the base listing.
/// </summary>
public class GzSoundResSystem : ABS_SystemOfVectorOfLongT<GzSoundResItem>,ABS_SystemItemDataOfLong
{
       public SoundType type ;
	   public GzSoundResSystem(SoundType _type)
	   {
		   type = _type;
	   }
	
	   public long getKey()
	   {
		    return (int)type;
	   }
	   public string getMessage(){
	      	StringBuffer sb = new StringBuffer ();
			sb.append ("声音类型" + type);
		    sb.append (getBaseMessage ());
		    return sb.getMessage();
	   }
		
	
}
