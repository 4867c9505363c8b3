/*
 * Integer helpers for inclusive range and membership tests, consecutive-sequence checks, letter
 * labels, Roman numerals and conversions that return zero on failure.
 */
using System.Collections.Generic;
using System.Linq;

namespace System {
	public static class IntExtensions {
		private const string Letters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";

		/// <summary>
		/// Both bounds are inclusive; when start &gt; end, the result is always false.
		/// </summary>
		public static bool IsBetween(this int i, int start, int end) {
			return i >= start && !(i > end);
		}

		/// <summary>
		/// A null or empty argument list gives false.
		/// </summary>
		public static bool Contains(this int i, params int[] t) {
			if (CommonSharedTypeExtensions.IsNotNull(t) && t.Length != 0) {
				foreach (int item in t) {
					if (item == i) {
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// True only when each element equals the first element plus its index, so {3,4,5} is true
		/// and {3,5,4} is false. Null or empty input gives false. The sequence is enumerated
		/// several times.
		/// </summary>
		public static bool IsConsecutiveNumbers(this IEnumerable<int> numbers) {
			if (numbers != null && numbers.Count() > 0) {
				int firstNumber = numbers.First();
				int matching = numbers
					.Select((item, index) => new { Index = index, Value = item, NextValue = firstNumber + index })
					.Where(x => x.Value == x.NextValue)
					.Count();
				return numbers.Count() == matching;
			}
			return false;
		}

		/// <summary>
		/// Same rule as the sequence overload, checked by joining actual and expected values on
		/// their index.
		/// </summary>
		public static bool IsConsecutiveNumbers(this int[] numbers) {
			if (numbers != null && numbers.Length != 0) {
				int firstNumber = numbers[0];
				var actual = numbers.Select((item, index) => new { Index = index, Value = item });
				var expected = numbers.Select((item, index) => new { Index = index, Value = firstNumber + index });
				int matching = actual
					.Join(expected, x => x.Index, y => y.Index, (x, y) => new { x, y })
					.Where(a => a.y.Value == a.x.Value)
					.Select(a => a.x)
					.Count();
				return numbers.Length == matching;
			}
			return false;
		}

		public static double ToDouble(this int i) {
			try {
				return Convert.ToDouble(i);
			} catch {
				return 0d;
			}
		}

		/// <summary>
		/// Values of 1 or less give "A", and 2 to 25 map to Letters[value-1], so 2 is "B". From 26
		/// on, "Z" repeats value/26 times, then one letter follows. For example, 26 gives "Z", 27
		/// gives "ZA", 52 gives "ZZ" and 53 gives "ZZA".
		/// </summary>
		public static string ConvertDecString(this int value, bool toLower = false) {
			string result = string.Empty;
			if (value - 1 > 0) {
				if (value < Letters.Length) {
					result = Letters[value - 1].ToString();
				} else {
					int used = 0;
					int repeats = value / Letters.Length;
					for (int n = 0; n < repeats; n++) {
						result += Letters[Letters.Length - 1].ToString();
						used += Letters.Length;
					}
					int rest = value - used - 1;
					if (rest > -1) {
						result += Letters[rest].ToString();
					}
				}
				if (toLower) {
					result = result.ToLower();
				}
			} else if (toLower) {
				result = "A".ToLower();
			} else {
				result = "A";
			}
			return result;
		}

		public static string ArabicToRoman(this int number) {
			return CommonShared.Extensions.NumberIntExtensions.GetRomanNumber(number, true);
		}

		/// <summary>
		/// The product is rounded half to even by Convert.ToInt32. Negative or out-of-range results
		/// throw, and the exception is caught and returns 0u.
		/// </summary>
		public static uint ToUint32(this int i, double converter) {
			try {
				return Convert.ToUInt32(Convert.ToInt32(i * converter));
			} catch {
				return 0u;
			}
		}

		/// <summary>
		/// Accepts any object. Null gives 0 through Convert.ToUInt32, and strings or values that
		/// fail to convert return 0u via the catch.
		/// </summary>
		public static uint ToUint(this object o) {
			try {
				return Convert.ToUInt32(o);
			} catch {
				return 0u;
			}
		}

		public static decimal ToDecimal(this int value) {
			return Convert.ToDecimal(value);
		}
	}
}
