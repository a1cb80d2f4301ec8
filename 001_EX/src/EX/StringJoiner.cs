/*
 * Wraps a StringBuilder so strings, numbers and objects can be appended with +, and converts
 * implicitly to and from string.
 */
using System.Text;

namespace EX { 
	public class StringJoiner {
		
		private StringBuilder sb;

		public StringJoiner() {
			this.sb = new StringBuilder ();
		}

		public StringJoiner(string value) {
			this.sb = new StringBuilder(value);
		}


		public override string ToString() {
			return this.sb.ToString ();
		}


		/// <summary>
		/// Lets a string start a chain: StringJoiner j = "a"; then j + 1 gives "a1".
		/// </summary>
		public static implicit operator StringJoiner(string value)  {
			return new StringJoiner (value);
		}

		public static implicit operator string(StringJoiner value)  {
			return value.ToString ();
		}

		/// <summary>
		/// Every + overload appends to and returns the same instance, so the left operand is
		/// changed rather than copied.
		/// </summary>
		public static StringJoiner operator +(StringJoiner self, string value) {
			self.sb.Append (value);
			return self;
		}

		public static StringJoiner operator +(StringJoiner self, int value) {
			self.sb.Append (value);
			return self;
		}

		public static StringJoiner operator +(StringJoiner self, float value) {
			self.sb.Append (value);
			return self;
		}

		public static StringJoiner operator +(StringJoiner self, object value) {
			self.sb.Append (value);
			return self;
		}

		public static StringJoiner operator +(StringJoiner self, double value) {
			self.sb.Append (value);
			return self;
		}

	}
}
