/*
 * Merge reply whose data is a bare integer instead of an object.
 */
using UnityEngine;

public class Protocol_GetUpLvPet : BaseProtocolContent {
     
	public int data;
}
