/*
 * Renders enum arguments of composite formatting as their description, category or element name
 * through the shared helper. The format string is ignored. A non-enum argument falls back to
 * ToString(), and null becomes an empty string.
 */
using SharedEnumExtensions = CommonShared.Extensions.EnumExtensions;

namespace System {
	public abstract class EnumFormatter : IFormatProvider, ICustomFormatter {
		protected EnumFormatter() {
		}

		public abstract string Format(string format, object arg, IFormatProvider formatProvider);

		/// <summary>
		/// Returns itself for any requested format type, so when passed as the provider to
		/// string.Format it also acts as the custom formatter.
		/// </summary>
		public object GetFormat(Type formatType) {
			return this;
		}
	}

	public sealed class EnumDescriptionFormatter : EnumFormatter {
		public override string Format(string format, object arg, IFormatProvider formatProvider) {
			if (arg != null) {
				if (arg is Enum) {
					return SharedEnumExtensions.GetDescription(arg as Enum);
				}
				return arg.ToString();
			}
			return string.Empty;
		}
	}

	public sealed class EnumCategoryFormatter : EnumFormatter {
		public override string Format(string format, object arg, IFormatProvider formatProvider) {
			if (arg != null) {
				if (arg is Enum) {
					return SharedEnumExtensions.GetCategory(arg as Enum);
				}
				return arg.ToString();
			}
			return string.Empty;
		}
	}

	public sealed class EnumElementNameFormatter : EnumFormatter {
		public override string Format(string format, object arg, IFormatProvider formatProvider) {
			if (arg != null) {
				if (arg is Enum) {
					return SharedEnumExtensions.GetElementName(arg as Enum);
				}
				return arg.ToString();
			}
			return string.Empty;
		}
	}
}
