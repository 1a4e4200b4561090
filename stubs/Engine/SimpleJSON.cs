// Plain stand-in for the SimpleJSON library, not its code: the members TournamentManager calls,
// read through System.Text.Json.
using System.Text.Json;

namespace SimpleJSON
{
	public class JSONNode
	{
		readonly JsonElement valor;

		public JSONNode(JsonElement valor)
		{
			this.valor = valor;
		}

		public int Count
		{
			get
			{
				if (valor.ValueKind == JsonValueKind.Array) return valor.GetArrayLength();
				int n = 0;
				if (valor.ValueKind == JsonValueKind.Object) foreach (JsonProperty p in valor.EnumerateObject()) n++;
				return n;
			}
		}

		/// <summary>
		/// Outside the array's range, or on a value that is not an array, this throws, whereas
		/// SimpleJSON itself returns a node without throwing.
		/// </summary>
		public JSONNode this[int i] { get { return new JSONNode(valor[i]); } }

		public JSONNode this[string clave]
		{
			get
			{
				JsonElement hijo;
				if (valor.ValueKind == JsonValueKind.Object && valor.TryGetProperty(clave, out hijo)) return new JSONNode(hijo);
				return new JSONNode(default(JsonElement));
			}
		}

		public static implicit operator string(JSONNode n)
		{
			if (n.valor.ValueKind == JsonValueKind.String) return n.valor.GetString();
			if (n.valor.ValueKind == JsonValueKind.Undefined) return null;
			return n.valor.GetRawText();
		}
	}

	public static class JSON
	{
		public static JSONNode Parse(string texto)
		{
			return new JSONNode(JsonDocument.Parse(texto).RootElement);
		}
	}
}
