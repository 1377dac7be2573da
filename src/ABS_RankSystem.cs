/*
 * Shared base for rank lists; it adds nothing to its keyed vector.
 */
using UnityEngine;

public class ABS_RankSystem<T> : ABS_SystemOfVectorOfLongT<T> {

}
