/*
 * Plain data classes that a JSON deserializer fills from server and Google Play responses; they
 * hold no logic. Most response types pair a BaseJson base with a `data` field, and their nested
 * Data types extend BaseData, so each payload also carries error_message and url beside its own
 * fields.
 */
using UnityEngine;

namespace GameJSON
{
	//Games JSON
	public class BaseData
	{
		/// <summary>
		/// Response Data classes that extend BaseData inherit these two fields, so any such payload
		/// can carry them next to its specific values.
		/// </summary>
		public string error_message;
		public string url;
	}

    public class UserTeam : BaseJson
    {
        //things to deserialize
        public Data data;
        public class Data : BaseData
        {
            public Team[] teams;
        }
    }


	/// <summary>
	/// Register adds no members, so a register response is read with exactly the fields of Login.
	/// </summary>
	public class Register : Login
	{
	}

	public class CardMerge : BaseJson
	{
		//things to deserialize
		public Data data;
		
		public new class Data : BaseData
		{
			public int	coin;
			public int	bonus;
			public Card	card;
		}
	}

	public class CardSell : BaseJson
	{
		//things to deserialize
		public Data data;
		
		public class Data : BaseData
		{
			public int totalSellCoin;
		}
	}

    public class DiamondPurshaceOptions : BaseJson
    {
        public Data data;

        public class Data : BaseData
        {
            public PurchaseOption[] diamonds;
        }
    }

    public class FloorFail : BaseJson
    {
        /// <summary>
        /// FloorFail, Chat and Url use BaseData directly, so from their payload only error_message
        /// and url are read.
        /// </summary>
        public BaseData data;
    }

    public class UserSearch : BaseJson
    {
        public Data data;

        public class Data : BaseData
        {
            public Helper user;
        }
    }

    public class UserFriendRequests : BaseJson
    {
        public Data data;

        public class Data : BaseData
        {
            public string[] friendRequestList;
        }
    }

    public class UserAcceptFriendRequest : BaseJson
    {
        public Data data;

        public class Data : BaseData
        {

        }


    }

    public class UserRemoveFriendRequest : BaseJson
    {
        public Data data;

        public class Data : BaseData
        {

        }


    }

    public class UserAcceptAllFriendRequest : BaseJson
    {
        public Data data;

        public class Data : BaseData
        {
            public string[] friendRequestList;
        }
    }


    public class UserRemoveAllFriendRequest : BaseJson
    {
        public Data data;

        public class Data : BaseData
        {
            public string[] friendRequestList;
        }
    }

    public class Chat : BaseJson
	{
		public BaseData data;
	}

	//Google JSON data
public class GooglePurchaseData
{
    public string orderId;
    public string packageName;
    public string productId;
    /// <summary>
    /// Google Play reports purchase time in milliseconds since the Unix epoch, a value too large
    /// for int, so this field is a long.
    /// </summary>
    public long purchaseTime;
    public int purchaseState;
    public string purchaseToken;
};


	public class Notification
	{
		public string		message;
		public int			timestamp;
	}

    public class UserPref : BaseJson
    {
        public Data data;

        /// <summary>
        /// Unlike the other Data types, this one does not extend BaseData, so error_message and url
        /// are not read for this response.
        /// </summary>
        public class Data
        {
            public System.Collections.Generic.Dictionary<string, string> prefs;
        }
    }

	public class Url : BaseJson
	{
		public BaseData data;
	};
}
