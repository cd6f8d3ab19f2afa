/*
 * Holds a guild's id, name, description, members and a message queue; the JSON constructor copies
 * nothing, so fields keep their initializers.
 */
using System;
using System.Collections.Generic;

public class Guild
{
	public int gid;

	public string name;

	public string description;

	public List<User> members = new List<User>();

	private Queue<string> _messages = new Queue<string>(50);

	private DateTime lastMessageUpdate;

	public Guild(GameJSON.Guild json)
	{
	}

	public Queue<string> messages
	{
		get
		{
			return this._messages;
		}
	}
}
