// Stand-in for the SimpleJSON library (namespace SimpleJSON): a small lenient JSON tree with only the members src/ uses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace SimpleJSON
{
	/// <summary>
	/// A JSON value. Missing keys and positions give a JSONLazyCreator that compares equal to null
	/// (as the library does) and that turns into a real node when something is set or added on it.
	/// </summary>
	public class JSONNode
	{
		public virtual JSONNode this[int aIndex]
		{
			get { return new JSONLazyCreator(this, null); }
			set { }
		}

		public virtual JSONNode this[string aKey]
		{
			get { return new JSONLazyCreator(this, aKey); }
			set { }
		}

		/// <summary>The text of a value node; "" for objects, arrays and missing nodes.</summary>
		public virtual string Value
		{
			get { return ""; }
			set { }
		}

		public virtual int Count { get { return 0; } }

		public virtual void Add(string aKey, JSONNode aItem) { }

		public virtual void Add(JSONNode aItem) { Add("", aItem); }

		/// <summary>Removes the child at that position and returns it; null when there is none.</summary>
		public virtual JSONNode Remove(int aIndex) { return null; }

		/// <summary>The value as an int: integral text as is, decimal text truncated, anything else 0.</summary>
		public virtual int AsInt
		{
			get
			{
				string s = Value;
				if (s == null) return 0;
				s = s.Trim();
				int i;
				if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return i;
				double d;
				if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d)
					&& !double.IsNaN(d) && d > int.MinValue - 1.0 && d < int.MaxValue + 1.0)
					return (int)d;
				return 0;
			}
		}

		/// <summary>Valid JSON text of this node (strings quoted and escaped); "" for a missing node.</summary>
		public override string ToString() { return ""; }

		internal virtual void WriteTo(StringBuilder sb) { sb.Append(ToString()); }

		/// <summary>The text WriteTo gives, for the nodes that write their children.</summary>
		protected string Written()
		{
			StringBuilder sb = new StringBuilder();
			WriteTo(sb);
			return sb.ToString();
		}

		internal static bool IsNullLike(object o)
		{
			return ReferenceEquals(o, null) || o is JSONLazyCreator || o is JSONNull;
		}

		public static implicit operator JSONNode(string s)
		{
			if (s == null) return new JSONNull();
			return new JSONData(s);
		}

		public static implicit operator string(JSONNode d)
		{
			return IsNullLike(d) ? null : d.Value;
		}

		/// <summary>A missing node (and a JSON null) equals null, as in the library.</summary>
		public static bool operator ==(JSONNode a, object b)
		{
			if (ReferenceEquals(a, b)) return true;
			return IsNullLike(a) && IsNullLike(b);
		}

		public static bool operator !=(JSONNode a, object b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return this == obj;
		}

		public override int GetHashCode()
		{
			return IsNullLike(this) ? 0 : System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		}

		internal static string Escape(string s)
		{
			if (s == null) return "";
			StringBuilder sb = new StringBuilder(s.Length + 8);
			foreach (char c in s)
			{
				switch (c)
				{
					case '"': sb.Append("\\\""); break;
					case '\\': sb.Append("\\\\"); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '\t': sb.Append("\\t"); break;
					case '\b': sb.Append("\\b"); break;
					case '\f': sb.Append("\\f"); break;
					default:
						if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4"));
						else sb.Append(c);
						break;
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Parses JSON text leniently: keys and values may be unquoted (an unquoted value is a string,
		/// a number or true/false kept as its text; unquoted null is a JSON null). Gives null when the
		/// text is empty, does not start with '{' or '[', or cannot be read.
		/// </summary>
		public static JSONNode Parse(string aJSON)
		{
			if (aJSON == null) return null;
			try
			{
				Parser p = new Parser(aJSON);
				p.SkipWs();
				if (p.AtEnd) return null;
				char c = p.Peek();
				if (c != '{' && c != '[') return null;
				return p.ParseValue(false);
			}
			catch (FormatException)
			{
				return null;
			}
		}

		private sealed class Parser
		{
			private readonly string s;
			private int pos;

			public Parser(string text) { s = text; }

			public bool AtEnd { get { return pos >= s.Length; } }

			public char Peek() { return s[pos]; }

			public void SkipWs()
			{
				while (pos < s.Length && char.IsWhiteSpace(s[pos])) pos++;
				if (pos == 0 && s.Length > 0 && s[0] == '\uFEFF') { pos++; SkipWs(); }
			}

			private FormatException Error(string what)
			{
				return new FormatException("JSON parse: " + what + " at " + pos);
			}

			public JSONNode ParseValue(bool inArray)
			{
				SkipWs();
				if (AtEnd) throw Error("unexpected end");
				char c = s[pos];
				if (c == '{') return ParseObject();
				if (c == '[') return ParseArray();
				if (c == '"' || c == '\'') return new JSONData(ReadQuoted(), false);
				string token = ReadToken(false);
				if (token == "null") return new JSONNull();
				return new JSONData(token, JSONData.IsLiteral(token));
			}

			private JSONClass ParseObject()
			{
				JSONClass obj = new JSONClass();
				pos++; // '{'
				while (true)
				{
					SkipWs();
					if (AtEnd) throw Error("unclosed object");
					if (s[pos] == '}') { pos++; return obj; }
					if (s[pos] == ',') { pos++; continue; }
					string key;
					if (s[pos] == '"' || s[pos] == '\'') key = ReadQuoted();
					else key = ReadToken(true);
					SkipWs();
					if (AtEnd || s[pos] != ':') throw Error("':' expected");
					pos++;
					SkipWs();
					JSONNode value;
					if (!AtEnd && (s[pos] == ',' || s[pos] == '}'))
						value = new JSONData("", false); // `"key":,` — an empty unquoted value
					else
						value = ParseValue(false);
					obj.Add(key, value);
					SkipWs();
					if (AtEnd) throw Error("unclosed object");
					if (s[pos] == ',') { pos++; continue; }
					if (s[pos] == '}') { pos++; return obj; }
					throw Error("',' or '}' expected");
				}
			}

			private JSONArray ParseArray()
			{
				JSONArray arr = new JSONArray();
				pos++; // '['
				while (true)
				{
					SkipWs();
					if (AtEnd) throw Error("unclosed array");
					if (s[pos] == ']') { pos++; return arr; }
					if (s[pos] == ',') { pos++; continue; }
					arr.Add(ParseValue(true));
					SkipWs();
					if (AtEnd) throw Error("unclosed array");
					if (s[pos] == ',') { pos++; continue; }
					if (s[pos] == ']') { pos++; return arr; }
					throw Error("',' or ']' expected");
				}
			}

			/// <summary>An unquoted token: up to ',', '}' or ']' (and ':' for a key), trimmed.</summary>
			private string ReadToken(bool isKey)
			{
				int start = pos;
				while (pos < s.Length)
				{
					char c = s[pos];
					if (c == ',' || c == '}' || c == ']' || (isKey && c == ':')) break;
					if (c == '{' || c == '[') throw Error("unexpected '" + c + "'");
					pos++;
				}
				return s.Substring(start, pos - start).Trim();
			}

			private string ReadQuoted()
			{
				char quote = s[pos++];
				StringBuilder sb = new StringBuilder();
				while (true)
				{
					if (AtEnd) throw Error("unclosed string");
					char c = s[pos++];
					if (c == quote) return sb.ToString();
					if (c != '\\') { sb.Append(c); continue; }
					if (AtEnd) throw Error("unclosed string");
					char e = s[pos++];
					switch (e)
					{
						case 'n': sb.Append('\n'); break;
						case 'r': sb.Append('\r'); break;
						case 't': sb.Append('\t'); break;
						case 'b': sb.Append('\b'); break;
						case 'f': sb.Append('\f'); break;
						case 'u':
							int code;
							if (pos + 4 <= s.Length && int.TryParse(s.Substring(pos, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out code))
							{
								sb.Append((char)code);
								pos += 4;
							}
							else sb.Append('u');
							break;
						default: sb.Append(e); break; // \" \\ \/ and anything else: the character itself
					}
				}
			}
		}
	}

	/// <summary>A string or number value, kept as its text.</summary>
	public class JSONData : JSONNode
	{
		private string m_Data;
		// True when the text is written without quotes: a number or true/false read unquoted.
		private bool m_Raw;

		public JSONData(string aData)
		{
			m_Data = aData;
			m_Raw = false;
		}

		internal JSONData(string aData, bool raw)
		{
			m_Data = aData;
			m_Raw = raw;
		}

		public override string Value
		{
			get { return m_Data; }
			set { m_Data = value; m_Raw = false; }
		}

		internal static bool IsLiteral(string t)
		{
			if (string.IsNullOrEmpty(t)) return false;
			if (t == "true" || t == "false") return true;
			int i = 0, n = t.Length;
			if (t[i] == '-') i++;
			if (i >= n || !char.IsAsciiDigit(t[i])) return false;
			if (t[i] == '0') i++;
			else while (i < n && char.IsAsciiDigit(t[i])) i++;
			if (i < n && t[i] == '.')
			{
				i++;
				if (i >= n || !char.IsAsciiDigit(t[i])) return false;
				while (i < n && char.IsAsciiDigit(t[i])) i++;
			}
			if (i < n && (t[i] == 'e' || t[i] == 'E'))
			{
				i++;
				if (i < n && (t[i] == '+' || t[i] == '-')) i++;
				if (i >= n || !char.IsAsciiDigit(t[i])) return false;
				while (i < n && char.IsAsciiDigit(t[i])) i++;
			}
			return i == n;
		}

		public override string ToString()
		{
			if (m_Raw) return m_Data;
			return "\"" + Escape(m_Data) + "\"";
		}
	}

	/// <summary>An unquoted null in the text: equals null, writes as null.</summary>
	public class JSONNull : JSONNode
	{
		public override string Value
		{
			get { return "null"; }
			set { }
		}

		public override string ToString() { return "null"; }
	}

	/// <summary>A JSON array.</summary>
	public class JSONArray : JSONNode
	{
		private readonly List<JSONNode> m_List = new List<JSONNode>();

		public override JSONNode this[int aIndex]
		{
			get
			{
				if (aIndex < 0 || aIndex >= m_List.Count) return new JSONLazyCreator(this, null);
				return m_List[aIndex];
			}
			set
			{
				if (aIndex < 0 || aIndex >= m_List.Count) m_List.Add(value);
				else m_List[aIndex] = value;
			}
		}

		public override JSONNode this[string aKey]
		{
			get { return new JSONLazyCreator(this, null); }
			set { m_List.Add(value); }
		}

		public override int Count { get { return m_List.Count; } }

		public override void Add(string aKey, JSONNode aItem)
		{
			m_List.Add(aItem);
		}

		public override JSONNode Remove(int aIndex)
		{
			if (aIndex < 0 || aIndex >= m_List.Count) return null;
			JSONNode tmp = m_List[aIndex];
			m_List.RemoveAt(aIndex);
			return tmp;
		}

		public override string ToString() { return Written(); }

		internal override void WriteTo(StringBuilder sb)
		{
			sb.Append('[');
			for (int i = 0; i < m_List.Count; i++)
			{
				if (i > 0) sb.Append(',');
				WriteChild(sb, m_List[i]);
			}
			sb.Append(']');
		}

		internal static void WriteChild(StringBuilder sb, JSONNode n)
		{
			if (IsNullLike(n)) sb.Append("null");
			else n.WriteTo(sb);
		}
	}

	/// <summary>A JSON object; keys keep the order in which they were added.</summary>
	public class JSONClass : JSONNode
	{
		private readonly List<string> m_Keys = new List<string>();
		private readonly Dictionary<string, JSONNode> m_Dict = new Dictionary<string, JSONNode>();

		public override JSONNode this[string aKey]
		{
			get
			{
				JSONNode n;
				if (aKey != null && m_Dict.TryGetValue(aKey, out n)) return n;
				return new JSONLazyCreator(this, aKey);
			}
			set { Add(aKey, value); }
		}

		public override JSONNode this[int aIndex]
		{
			get
			{
				if (aIndex < 0 || aIndex >= m_Keys.Count) return new JSONLazyCreator(this, null);
				return m_Dict[m_Keys[aIndex]];
			}
			set
			{
				if (aIndex < 0 || aIndex >= m_Keys.Count) Add("", value);
				else m_Dict[m_Keys[aIndex]] = value;
			}
		}

		public override int Count { get { return m_Keys.Count; } }

		public override void Add(string aKey, JSONNode aItem)
		{
			if (string.IsNullOrEmpty(aKey)) aKey = Guid.NewGuid().ToString();
			if (!m_Dict.ContainsKey(aKey)) m_Keys.Add(aKey);
			m_Dict[aKey] = aItem;
		}

		public override JSONNode Remove(int aIndex)
		{
			if (aIndex < 0 || aIndex >= m_Keys.Count) return null;
			string key = m_Keys[aIndex];
			JSONNode tmp = m_Dict[key];
			m_Keys.RemoveAt(aIndex);
			m_Dict.Remove(key);
			return tmp;
		}

		public override string ToString() { return Written(); }

		internal override void WriteTo(StringBuilder sb)
		{
			sb.Append('{');
			for (int i = 0; i < m_Keys.Count; i++)
			{
				if (i > 0) sb.Append(',');
				sb.Append('"').Append(Escape(m_Keys[i])).Append("\":");
				JSONArray.WriteChild(sb, m_Dict[m_Keys[i]]);
			}
			sb.Append('}');
		}
	}

	/// <summary>
	/// What a missing key or position gives: equals null, reads as "" / 0 / Count 0, and when a value
	/// is set or added on it, it puts a new object or array into its parent under its key.
	/// </summary>
	public class JSONLazyCreator : JSONNode
	{
		private JSONNode m_Node;
		private readonly string m_Key;
		private JSONNode m_Created; // the node made by the first set or add; later ones go into it

		public JSONLazyCreator(JSONNode aNode, string aKey)
		{
			m_Node = aNode;
			m_Key = aKey;
		}

		private void Set(JSONNode aVal)
		{
			m_Created = aVal;
			if (ReferenceEquals(m_Node, null)) return;
			if (m_Key == null) m_Node.Add(aVal);
			else m_Node.Add(m_Key, aVal);
		}

		public override JSONNode this[int aIndex]
		{
			get { return ReferenceEquals(m_Created, null) ? new JSONLazyCreator(this, null) : m_Created[aIndex]; }
			set
			{
				if (!ReferenceEquals(m_Created, null)) { m_Created[aIndex] = value; return; }
				JSONArray tmp = new JSONArray();
				tmp.Add(value);
				Set(tmp);
			}
		}

		public override JSONNode this[string aKey]
		{
			get { return ReferenceEquals(m_Created, null) ? new JSONLazyCreator(this, aKey) : m_Created[aKey]; }
			set
			{
				if (!ReferenceEquals(m_Created, null)) { m_Created[aKey] = value; return; }
				JSONClass tmp = new JSONClass();
				tmp.Add(aKey, value);
				Set(tmp);
			}
		}

		public override void Add(JSONNode aItem)
		{
			if (!ReferenceEquals(m_Created, null)) { m_Created.Add(aItem); return; }
			JSONArray tmp = new JSONArray();
			tmp.Add(aItem);
			Set(tmp);
		}

		public override void Add(string aKey, JSONNode aItem)
		{
			if (!ReferenceEquals(m_Created, null)) { m_Created.Add(aKey, aItem); return; }
			JSONClass tmp = new JSONClass();
			tmp.Add(aKey, aItem);
			Set(tmp);
		}

		public override string ToString() { return ""; }

		internal override void WriteTo(StringBuilder sb) { sb.Append("null"); }
	}
}
