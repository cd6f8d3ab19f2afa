using System;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;

/// <summary>
/// Base of every server reply, {"errorCode": 0, "data": {...}}. A non-zero errorCode is a server
/// error whose text is data.error_message. Enums read by name or number; cards read as
/// GameJSON.Card and become game cards.
/// </summary>
public class BaseJson
{
	public int errorCode;

	public static readonly JsonSerializerOptions options = new JsonSerializerOptions
	{
		IncludeFields = true,
		PropertyNameCaseInsensitive = true,
		Converters = { new JsonStringEnumConverter(), new CardConverter() }
	};

	public static T Parse<T>(string json)
	{
		return JsonSerializer.Deserialize<T>(json, options);
	}

	public static string ToJson(object value)
	{
		return JsonSerializer.Serialize(value, options);
	}

	/// <summary>
	/// Returns null and sets error when the reply is not JSON or carries an error code.
	/// </summary>
	public static T Parse<T>(string json, out int code, out string error) where T : BaseJson
	{
		try
		{
			T reply = Parse<T>(json);
			code = reply.errorCode;
			error = code == 0 ? null : JsonNode.Parse(json)["data"]?["error_message"]?.ToString() ?? "error " + code;
			return code == 0 ? reply : null;
		}
		catch (Exception e)
		{
			code = -1;
			error = e.Message;
			return null;
		}
	}

	class CardConverter : JsonConverter<Card>
	{
		public override Card Read(ref Utf8JsonReader reader, Type type, JsonSerializerOptions o)
		{
			return new Card(JsonSerializer.Deserialize<GameJSON.Card>(ref reader, o));
		}

		public override void Write(Utf8JsonWriter writer, Card c, JsonSerializerOptions o)
		{
			JsonSerializer.Serialize(writer, new GameJSON.Card { cardId = c.cardId, monsterId = c.monsterId, exp = c.exp, level = c.level, skillLevel = c.skillLevel, created = c.created }, o);
		}
	}
}
