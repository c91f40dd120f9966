// Stand-in for the Oracle client's Oracle.DataAccess.Types: the value an output parameter holds.
// A NULL from the database reads as the text "null", as the Oracle client's own value types do.
namespace Oracle.DataAccess.Types
{
	public struct OracleString
	{
		private readonly string text;

		public OracleString(object value)
		{
			text = value == null || value is System.DBNull ? null : System.Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
		}

		public bool IsNull { get { return text == null; } }

		public override string ToString()
		{
			return text ?? "null";
		}
	}
}
