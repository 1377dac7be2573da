/*
 * Donation reply whose data is a list of UserDonationItem entries, empty by default.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;


public class Protocol_GetUserDonation : BaseProtocolContent
{

    public List<UserDonationItem> data = new List<UserDonationItem>();

}
