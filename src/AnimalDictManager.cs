/*
 * Lazily created singleton holding AnimalDictSystem entries; its private constructor leaves
 * Instance() as the way in.
 */
using UnityEngine;


public class AnimalDictManager : ABS_SystemOfVectorOfLongT<AnimalDictSystem> {
	private static AnimalDictManager instance;
	public static AnimalDictManager Instance()
	{
		if(instance == null)
		{
			instance = new AnimalDictManager ();
		}
		return instance;
	}
	private AnimalDictManager(){
	}
}
