/*
 * Config row: a KeyValue pair extended with config_id and read fields.
 */
using UnityEngine;

public class GameConfigItem : KeyValue {

	public int config_id;
	public string read;
}
