using System.Collections.Generic;
using System.Text.Json.Serialization;

/// <summary>
/// The saved team is cardIds; cards holds the five slots (0 is the leader), null when empty.
/// </summary>
public class Team
{
	public List<int> cardIds = new List<int>();

	[JsonIgnore]
	public Dictionary<int, Card> cards = new Dictionary<int, Card> { { 0, null }, { 1, null }, { 2, null }, { 3, null }, { 4, null } };
}
