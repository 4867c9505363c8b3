/*
 * Numeric helpers for float-to-int conversion, storage unit conversion with a factor of 1024 per
 * step, and spelling out an amount in words.
 */
namespace System {
	public static class FloatExtensions {
		/// <summary>
		/// Convert.ToInt32 rounds half to even, so 2.5f gives 2 and 3.5f gives 4. NaN or
		/// out-of-range values throw OverflowException, which is caught and returns 0.
		/// </summary>
		public static int ToInt(this float value) {
			try {
				return Convert.ToInt32(value);
			} catch {
				return 0;
			}
		}

		/// <summary>
		/// Division happens in float before widening to double, so precision is limited to float.
		/// For example, 1048576 bytes gives 1.0.
		/// </summary>
		public static double ConvertBytesToMegabytes(this long bytes) {
			return bytes / 1024f / 1024f;
		}

		public static double ConvertKilobytesToMegabytes(this long kilobytes) {
			return kilobytes / 1024f;
		}

		public static double ConvertMegabytesToGigabytes(this double megabytes) {
			return megabytes / 1024d;
		}

		public static double ConvertMegabytesToBytes(this double megabytes) {
			return megabytes * 1024d * 1024d;
		}

		public static double ConvertMegabytesToTerabytes(this double megabytes) {
			return megabytes / 1048576d;
		}

		public static double ConvertGigabytesToMegabytes(this double gigabytes) {
			return gigabytes * 1024d;
		}

		public static double ConvertGigabytesToTerabytes(this double gigabytes) {
			return gigabytes / 1024d;
		}

		public static double ConvertTerabytesToMegabytes(this double terabytes) {
			return terabytes * 1048576d;
		}

		public static double ConvertTerabytesToGigabytes(double terabytes) {
			return terabytes * 1024d;
		}

		/// <summary>
		/// Example: 12.34 gives whole 12 and fraction (int)1234 % 100 = 34. The casts truncate, so
		/// 12.349 also gives 34. The whole and fractional parts are worded separately, each with
		/// its own currency code.
		/// </summary>
		public static string AmountInWords(this double value) {
			decimal amount = Convert.ToDecimal(value);
			int whole = (int)amount;
			int fraction = (int)(100m * amount) % 100;
			return string.Format("{0} {1}, {2} {3}",
				AmountInWordsHelper.AmountInWords(whole),
				AmountInWordsHelper.CurrencyInWords(whole, "PLN"),
				AmountInWordsHelper.AmountInWords(fraction),
				AmountInWordsHelper.CurrencyInWords(fraction, ".PLN"));
		}
	}
}
