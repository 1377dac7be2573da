/*
 * Reply to the research update, with no payload beyond code and msg.
 */
using UnityEngine;

public class Protocol_ResearchSet : BaseProtocolContent {

}
