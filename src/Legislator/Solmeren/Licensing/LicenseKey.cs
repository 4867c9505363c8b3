/*
 * Builds and checks license keys whose layout is set by a template string, in which each character
 * marks the element, checksum or random part that fills that position. A caller adds as many
 * elements as GetElementsNumber derives from the template. CreateKey then prepares them and
 * concatenates one part for each run of equal template characters into Key. The getters and
 * IsValid work the other way: they check the key's checksum region against the key text before it,
 * and read an element back from the key positions whose template character matches its index.
 * Nearly every constant, flag and message comes from MenuLayout's resource table at a fixed
 * offset.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Solmeren.Licensing.Extensions;

namespace Solmeren.Licensing
{
    /*
     * This class create licence key.
     */
	public class LicenseKey
	{
        public const int REDACTION_TYPE = 9;

        /// <summary>
        /// Elements are kept in the order the AddElement calls added them. GetElementIndex searches
        /// this list by index character, so only the first element with a repeated index is ever
        /// found.
        /// </summary>
        private List<LicenseElement> elements;
        /// <summary>
        /// Seeded once per instance by InitializeRandom and read only by GetRandomValue, for the
        /// random part of a key.
        /// </summary>
        private Random random;
        protected bool useBytes;
        protected bool useBase10;
        protected string licenseTemplate;
        protected ChecksumTypes checksumAlgorithmType;
        protected int elementsNumber;
        /// <summary>
        /// Template character that marks the checksum region. HasControlSign builds its search
        /// pattern from it, and GetChecksum reads the key positions it covers.
        /// </summary>
        protected char TempleteControlSign;
        private string key;

        /// <summary>
        /// The table values are loaded first so that InitializeRandom and the control sign are set;
        /// the parameters then overwrite useBytes and useBase10. elementsNumber comes from this
        /// template, so the AddElement calls are capped against it.
        /// </summary>
        public LicenseKey(bool useBytes, bool useBase10, string licenseTemplate, ChecksumTypes checksumAlgorithmType)
        {
            elements = new List<LicenseElement>();
            this.useBytes = MenuLayout.TestWindow(564) != 0;
            this.useBase10 = MenuLayout.TestWindow(568) != 0;
            TempleteControlSign = (char)MenuLayout.TestWindow(572);
            this.InitializeRandom();
            this.useBase10 = useBase10;
            this.useBytes = useBytes;
            this.licenseTemplate = licenseTemplate;
            this.checksumAlgorithmType = checksumAlgorithmType;
            elementsNumber = GetElementsNumber(licenseTemplate);
            elements = new List<LicenseElement>();   
        }

        /// <summary>
        /// Stores an existing key for reading or checking. Nothing is verified until a getter or
        /// IsValid runs.
        /// </summary>
        public LicenseKey(bool useBytes, bool useBase10, string licenseTemplate, ChecksumTypes checksumAlgorithmType, string key) :
            this(useBytes, useBase10, licenseTemplate, checksumAlgorithmType)
        {
            Key = key;
        }

        /// <summary>
        /// Leaves licenseTemplate null and elementsNumber at zero. The protected fields must be set
        /// before elements are added or a key is built or checked.
        /// </summary>
        public LicenseKey()
        {
            elements = new List<LicenseElement>();
            useBytes = MenuLayout.TestWindow(576) != 0;
            useBase10 = MenuLayout.TestWindow(580) != 0;
            TempleteControlSign = (char)MenuLayout.TestWindow(584);
            this.InitializeRandom();
        }
        
        /// <summary>
        /// Picks one of two built-in templates from the table according to isPlugin. The
        /// two-argument overload passes an empty key, which gives an instance whose Key is later
        /// filled by CreateKey.
        /// </summary>
        public LicenseKey(bool isPlugin, ChecksumTypes checksumAlgorithmType, string key)
        {
            elements = new List<LicenseElement>();
            useBytes = MenuLayout.TestWindow(588) != 0;
            useBase10 = MenuLayout.TestWindow(592) != 0;
            TempleteControlSign = (char)MenuLayout.TestWindow(596);
            this.InitializeRandom();
            Key = key;
            licenseTemplate = isPlugin ? TEMPLATE_PLUGIN : TEMPLATE_STANDARD_APP;
            this.checksumAlgorithmType = checksumAlgorithmType;
            elementsNumber = GetElementsNumber(licenseTemplate);
        }

        public LicenseKey(bool isPlugin, ChecksumTypes checksumAlgorithmType) :
            this(isPlugin, checksumAlgorithmType, string.Empty)
        {

        }

        /// <summary>
        /// The setter is protected, so outside callers change Key only through IsValid(string) or
        /// CreateKey, and both overwrite it.
        /// </summary>
        public string Key
        {
            get { return key; }
            protected set { key = value; }
        }

		/// <summary>
		/// Index characters that tag each kind of element in a template. They are read from the
		/// table when the class is first used, and every instance shares them.
		/// </summary>
		public static char DATE_INDEX = (char)MenuLayout.TestWindow(600);
		public static char VERSION_INDEX = (char)MenuLayout.TestWindow(604);
		public static char TAXNUMBER_INDEX = (char)MenuLayout.TestWindow(608);
		public static char LICENSETYPE_INDEX = (char)MenuLayout.TestWindow(612);
		public static char USERLIMIT_INDEX = (char)MenuLayout.TestWindow(616);
		protected static string TEMPLATE_STANDARD_APP = GroupList.TestWindow(1410);
		protected static string TEMPLATE_PLUGIN = GroupList.TestWindow(1535);

        public bool UseBytes
        {
            get { return useBytes; }
            
        }

        public bool UseBase10
        {
            get { return useBase10; }
            
        }

        /// <summary>
        /// Seeds the generator from a number derived from the DateTime that
        /// ConnectionScope.TestWindow returns.
        /// </summary>
        private void InitializeRandom()
        {
            LicenseKey licenseKey = this;
            DateTime dateTime = ConnectionScope.TestWindow();
            licenseKey.random = OutlineList.TestWindow((int)PageToken.TestWindow(ref dateTime));
        }

        /// <summary>
        /// Removes the DisposeAssembly string, the control sign and one more table string from the
        /// template. It then takes a piece of the rest at each step, using GroupFactory.TestWindow,
        /// and keeps a piece only when FileStack.TestWindow reports that signs does not yet hold
        /// it. The result counts the distinct pieces, which is the number of elements AddElement
        /// must supply.
        /// </summary>
        protected int GetElementsNumber(string licenseTemplate)
        {
            List<string> signs = EmulatorTable.TestWindow();
            string text = CommandToken.TestWindow(CommandToken.TestWindow(DisposeAssembly(licenseTemplate), AssistantToken.TestWindow(ref TempleteControlSign), string.Empty), GroupList.TestWindow(217), "");
            for (int i = MenuLayout.TestWindow(160); i < ToolbarList.TestWindow(text); i += MenuLayout.TestWindow(168))
            {
                string sign = GroupFactory.TestWindow(text, i, MenuLayout.TestWindow(164));
                if (!FileStack.TestWindow(signs, sign))
                {
                    StreamManager.TestWindow(signs, sign);
                }
            }
            return ActivatorService.TestWindow(signs);
        }
		#region models class
		/// <summary>
		/// Pairs an index character with the condition object that encodes its value. Neither field
		/// changes after construction.
		/// </summary>
		internal sealed class LicenseElement
		{
            private char index;
            private Condition dataType;

            public LicenseElement(char index, Condition dataType)
			{
				this.Index = index;
				this.DataType = dataType;
			}

            public char Index
			{
				get
				{
                    return index;
				}
				private set
				{
					this.index = value;
				}
			}

            public Condition DataType
			{
				get
				{
                    return dataType;
				}
				private set
				{
                    dataType = value;
				}
			}
		}
		#endregion

		#region methods
        /// <summary>
        /// Searches the first elementsNumber entries in a straight line and returns a table value
        /// when no element has this index. It expects elements to hold at least elementsNumber
        /// entries, which PrepareElements checks before CreateKey calls this method.
        /// </summary>
        private int GetElementIndex(char index)
        {
            int result;
            for (int i = MenuLayout.TestWindow(172); i < this.elementsNumber; i += MenuLayout.TestWindow(176))
            {
                if (DomainSet.TestWindow(this.elements, i).Index == index)
                {
                    result = i;
                    return result;
                }
            }
            result = MenuLayout.TestWindow(180);
            return result;
        }
		
		#region set
		/// <summary>
		/// Each wrapper tags its value with a fixed index character. The order of these calls sets
		/// the list order but not the key layout, because CreateKey places each element by its
		/// template positions.
		/// </summary>
		public virtual void AddElementVersion(int version)
        {
			this.AddElement(version, LicenseKey.VERSION_INDEX);
        }

		public virtual void AddElementType(int type)
        {
            this.AddElement(type, LicenseKey.LICENSETYPE_INDEX);
        }

        public virtual void AddElementDate(DateTime date)
        {
            this.AddElement(date, LicenseKey.DATE_INDEX);	
		}

		public virtual void AddElementUserLimit(int userLimit)
        {
            this.AddElement(userLimit, LicenseKey.USERLIMIT_INDEX);
        }

		public virtual void AddElementTaxNumber(string taxNumber)
        {
            this.AddElement(taxNumber, LicenseKey.TAXNUMBER_INDEX);
        }

		#endregion
		#region get
		/// <summary>
		/// Each getter first rejects an empty key and then verifies the whole key again on every
		/// call. A failed check returns a fallback (a table value, MinValue or an empty string),
		/// while a key of the wrong length makes VerifyKey throw.
		/// </summary>
		public virtual int GetLicenceType()
		{
			this.EnsureKeyNotEmpty();
			return (this.IsValid()) ? this.GetNumberElement(LicenseKey.LICENSETYPE_INDEX) : MenuLayout.TestWindow(184);
		}

		public virtual int GetVersion()
		{
			this.EnsureKeyNotEmpty();
			return this.IsValid() ? this.GetNumberElement(LicenseKey.VERSION_INDEX) : MenuLayout.TestWindow(188);
		}

		public virtual DateTime GetExpirationDate()
		{
			this.EnsureKeyNotEmpty();
			return this.IsValid() ? this.GetDateElement(LicenseKey.DATE_INDEX) : DateTime.MinValue;
		}

		public virtual string GetTaxNumber()
        {
			this.EnsureKeyNotEmpty();
			return this.IsValid() ? this.GetStringElement(LicenseKey.TAXNUMBER_INDEX) : string.Empty;
		}
        
		public virtual int GetLicenceLimit()
		{
			this.EnsureKeyNotEmpty();
			return this.IsValid() ? this.GetNumberElement(LicenseKey.USERLIMIT_INDEX) : MenuLayout.TestWindow(192);
		}

        /// <summary>
        /// Throws when ActivityService.TestWindow flags the key, before any read path indexes into
        /// Key.
        /// </summary>
        private void EnsureKeyNotEmpty()
        {
            if (ActivityService.TestWindow(this.Key))
            {
                throw TreeNodeInfo.TestWindow(GroupList.TestWindow(220));
            }
        }
		#endregion
		#region information
        /// <summary>
        /// IsValid(licenceKey) stores the key in Key, and the element reads below depend on that.
        /// Only the tax number, date, version and isValid are filled; when validation fails, the
        /// object is returned with its defaults.
        /// </summary>
        public LicenceProperties GetLiceneInfo(string licenceKey)
        {
            LicenceProperties licenceProperties = new LicenceProperties();
            bool flag = this.IsValid(licenceKey);
            if (flag)
            {
                licenceProperties.TaxNumber = this.GetStringElement(LicenseKey.TAXNUMBER_INDEX);
                licenceProperties.ValidTo = this.GetDateElement(LicenseKey.DATE_INDEX);
                licenceProperties.Version = this.GetNumberElement(LicenseKey.VERSION_INDEX);
                licenceProperties.isValid = MenuLayout.TestWindow(196) != 0;
            }
            return licenceProperties;
        }
		#endregion
		#region using keys
        /// <summary>
        /// A value whose ToInt64 is zero is rejected with one message. A nonzero value is rejected
        /// with the capacity message once the list has reached elementsNumber.
        /// </summary>
        public virtual void AddElement(string value, char index)
        {
			if (Solmeren.Licensing.Extensions.StringExtensions.ToInt64(value) != 0L)
			{
				if (ImageLayout.TestWindow(this.elements) < this.elementsNumber)
				{
                    MethodScope.TestWindow(this.elements, new LicenseElement(index, new StubProvider(this.useBytes, this.useBase10, value)));
					return;
				}
			}
			else
			{
                throw ActivatorSet.TestWindow(GroupList.TestWindow(261));
			}
            throw ActivatorSet.TestWindow(GroupList.TestWindow(352));
        }

        /// <summary>
        /// Follows the same capacity rule as the string overload, without the zero check.
        /// </summary>
        public virtual void AddElement(int value, char index)
        {
			if (ImageLayout.TestWindow(this.elements) < this.elementsNumber)
			{
                MethodScope.TestWindow(this.elements, new LicenseElement(index, new IntegerCondition(this.useBytes, this.useBase10, value)));
				return;
			}
            throw ActivatorSet.TestWindow(GroupList.TestWindow(352));
        }

        public virtual void AddElement(DateTime value, char index)
        {
            if (ImageLayout.TestWindow(this.elements) < this.elementsNumber)
			{
                MethodScope.TestWindow(this.elements, new LicenseElement(index, new EditorContext(this.useBytes, this.useBase10, value)));
				return;
			}
            throw ActivatorSet.TestWindow(GroupList.TestWindow(352));
        }

        /// <summary>
        /// Appends a random number drawn with the normalised length and padded to that length by
        /// FormatNumber.
        /// </summary>
        private void AppendRandomPart(int bitCount)
        {
            bitCount = this.NormalizeBitCount(bitCount);
            int num = this.GetRandomValue(bitCount);
            this.Key = DockingPaneProvider.TestWindow(this.Key, FormatNumber((uint)num, bitCount, this.useBase10));
        }
        /// <summary>
        /// Rejects lengths above a table limit. It then builds the upper bound by one
        /// multiply-and-add per unit of length and draws below it with the instance's generator.
        /// </summary>
        private int GetRandomValue(int length)
        {
            if (length > MenuLayout.TestWindow(200))
            {
                throw ActivatorSet.TestWindow(GroupList.TestWindow(457));
            }
            int num = MenuLayout.TestWindow(204);
            for (int i = MenuLayout.TestWindow(208); i < length; i += MenuLayout.TestWindow(220))
            {
                num = num * MenuLayout.TestWindow(212) + MenuLayout.TestWindow(216);
            }
            return StubHelper.TestWindow(this.random, num);
        }
        /// <summary>
        /// Checksums text with the algorithm chosen at construction. With append it returns text
        /// followed by the checksum; otherwise it returns the checksum alone, formatted by
        /// FormatNumber in both cases.
        /// </summary>
        private string CreateChecksumPart(string text, int bitCount, bool append)
        {
            bitCount = this.NormalizeBitCount(bitCount);
            Checksum checksum = new Checksum(this.checksumAlgorithmType);
            checksum.CalculateChecksum(text);
            string result;
            if (append)
            {
                result = DockingPaneProvider.TestWindow(text, FormatNumber(checksum.Value, bitCount, this.useBase10));
                return result;
            }
            result = FormatNumber(checksum.Value, bitCount, this.useBase10);
            return result;
        }

        /// <summary>
        /// In text mode, bitCount must be a multiple of a table divisor and is divided by it. In
        /// byte mode it is returned unchanged. Checksum and random runs in a text-mode template
        /// therefore need a length the divisor fits.
        /// </summary>
        private int NormalizeBitCount(int bitCount)
        {
            if (!this.useBytes)
            {
                if (bitCount % MenuLayout.TestWindow(224) != 0)
                {
                    throw ActivatorSet.TestWindow(GroupList.TestWindow(639));
                }
                bitCount /= MenuLayout.TestWindow(228);
            }
            return bitCount;
        }
		#endregion
		#region key fucntion
        /// <summary>
        /// Creadte licence key using elements from licente templete
        /// </summary>
        public string CreateKey()
        {
            // Elements are prepared and finalised before Key is cleared, so a failure here leaves
            // the previous Key unchanged.
            this.PrepareElements();
            foreach (LicenseElement current in this.elements)
            {
                current.DataType.DisposeAssembly();
            }
            // Key is rebuilt from scratch by concatenation. A part appended later, such as a
            // checksum, covers everything appended before it.
            this.Key = string.Empty;
            int num = ToolbarList.TestWindow(this.licenseTemplate);
            char c = (char)MenuLayout.TestWindow(232);
            int num2 = MenuLayout.TestWindow(236);
            // Groups equal template characters that follow each other into runs. When the
            // character changes, the finished run of c is appended with its counted length as
            // bitCount and the counter restarts. For example, AAABB gives one AppendElement call
            // for the A run inside the loop and one for the B run after it.
            for (int i = MenuLayout.TestWindow(240); i < num; i += MenuLayout.TestWindow(256))
            {
                char c2 = PackageScope.TestWindow(this.licenseTemplate, i);
                if (c2 != c)
                {
                    if (num2 != 0)
                    {
                        int num3 = this.GetElementIndex(c);
                        this.AppendElement(c, num2, num3);
                        num2 = MenuLayout.TestWindow(244);
                    }
                    else
                    {
                        num2 += MenuLayout.TestWindow(248);
                    }
                }
                else
                {
                    num2 += MenuLayout.TestWindow(252);
                }
                c = c2;
            }
            // The last run never meets a change of character, so it is flushed here.
            if (num2 != 0)
            {
                int num4 = this.GetElementIndex(c);
                this.AppendElement(c, num2, num4);
            }
            return this.Key;
        }
		#endregion
        /// <summary>
        /// Return whether licence is valid
        /// </summary>
        protected virtual bool IsValid()
        {
            // When the template has no control sign there is no checksum to test, so the result is
            // a flag read from the table.
            if (this.HasControlSign(this.licenseTemplate))
            {
                return this.VerifyKey(this.licenseTemplate, this.Key);
            }
            return MenuLayout.TestWindow(260) != 0;
        }
        /// <summary>
        /// Stores the argument as Key before checking, so later getters read this key. The
        /// non-short-circuit &amp; means IsCorrectLicenceType is always called, and both results
        /// must hold.
        /// </summary>
        public bool IsValid(string Licencekey)
        {
            Key = Licencekey;
            if (this.HasControlSign(this.licenseTemplate))
            {
                bool flag = this.VerifyKey(this.licenseTemplate, this.Key);
                if (this.IsCorrectLicenceType() & flag)
                {
                    return MenuLayout.TestWindow(264) != 0;
                }
                return MenuLayout.TestWindow(268) != 0;
            }
            return MenuLayout.TestWindow(272) != 0;
        }
        /// <summary>
        /// Overridable hook that IsValid(string) combines with the checksum result; this base
        /// version returns a table flag.
        /// </summary>
        public virtual bool IsCorrectLicenceType()
        {
            return MenuLayout.TestWindow(276) != 0;
        }
        /// <summary>
        /// Template characters with no element are special parts: one adds a fixed string, one adds
        /// a checksum over the Key built so far, and one adds a random number. Any other unmatched
        /// character throws with that character in the message. A character that has an element
        /// gets the element's DataType encoding for bitCount.
        /// </summary>
        private void AppendElement(char index, int bitCount, int elementIndex)
        {
            if (elementIndex == MenuLayout.TestWindow(280))
            {
                if (index == MenuLayout.TestWindow(284))
                {
                    this.Key = DockingPaneProvider.TestWindow(this.Key, GroupList.TestWindow(760));
                }
                else if (index == MenuLayout.TestWindow(288))
                {
                    try
                    {
                        this.Key = this.CreateChecksumPart(this.Key, bitCount, MenuLayout.TestWindow(296) != 0);
                    }
                    catch (Exception ex2)
                    {
                        throw ex2;
                    }
                }
                else if (index == MenuLayout.TestWindow(292))
                {
                    try
                    {
                        this.AppendRandomPart(bitCount);
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
                else
                {
                    throw ActivatorSet.TestWindow(DiskHelper.TestWindow(GroupList.TestWindow(763), index));
                }
            }
            else
            {
                this.Key = DockingPaneProvider.TestWindow(this.Key, DomainSet.TestWindow(this.elements, elementIndex).DataType.UncheckMethod(bitCount));
            }
        }
        /// <summary>
        /// Requires a non-empty template and exactly elementsNumber elements. Each element's
        /// condition is then given the template and its own index before CreateKey asks it to
        /// encode.
        /// </summary>
        private void PrepareElements()
        {
            if (ToolbarList.TestWindow(this.licenseTemplate) == 0)
            {
                throw ActivatorSet.TestWindow(GroupList.TestWindow(864));
            }
            if (ImageLayout.TestWindow(this.elements) != this.elementsNumber)
            {
                throw ActivatorSet.TestWindow(GroupList.TestWindow(923));
            }
            for (int i = MenuLayout.TestWindow(300); i < this.elementsNumber; i += MenuLayout.TestWindow(304))
            {
                try
                {
                    DomainSet.TestWindow(this.elements, i).DataType.DisposeAssembly(this.licenseTemplate, DomainSet.TestWindow(this.elements, i).Index);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
        /// <summary>
        /// CountControlSigns also calls this on single characters, so the same pattern decides both
        /// whether a template has a checksum and how wide it is.
        /// </summary>
        private bool HasControlSign(string text)
        {
            string pattern = AssistantToken.TestWindow(ref TempleteControlSign);
            return NodeEventArgs.TestWindow(XmlFileStack.TestWindow(text, pattern, (RegexOptions)MenuLayout.TestWindow(308)));
        }
        /// <summary>
        /// Removes every occurrence of a table string from a template or key. The read paths then
        /// index this form position by position.
        /// </summary>
        internal static string DisposeAssembly(string licenseTemplateEncoded)
        {
            return PluginProvider.TestWindow(licenseTemplateEncoded, GroupList.TestWindow(760), "");
        }

        /// <summary>
        /// Counts the positions that hold the control sign by testing each character on its own.
        /// The verifiers use this count as the checksum width.
        /// </summary>
        private int CountControlSigns(string text)
        {
            int num = ToolbarList.TestWindow(text);
            int num2 = MenuLayout.TestWindow(312);
            for (int i = MenuLayout.TestWindow(316); i < num; i += MenuLayout.TestWindow(324))
            {
                char c = PackageScope.TestWindow(text, i);
                if (this.HasControlSign(AssistantToken.TestWindow(ref c)))
                {
                    num2 += MenuLayout.TestWindow(320);
                }
            }
            return num2;
        }
        /// <summary>
        /// Chooses the layout by useBytes: one key character per template position, or one key
        /// character for a group of template positions.
        /// </summary>
        private bool VerifyKey(string template, string key)
        {
            bool result;
            if (this.useBytes)
            {
                result = this.VerifyBinaryKey(template, key);
            }
            else
            {
                result = this.VerifyTextKey(template, key);
            }
            return result;
        }
        /// <summary>
        /// The template length must be a fixed multiple of the key length, so each key character
        /// spans a group of template positions. While walking the template, it collects the key
        /// character of each group start into text. At the first table-marked position, it
        /// recomputes the checksum over that prefix and compares it with the key characters that
        /// follow.
        /// </summary>
        private bool VerifyTextKey(string template, string key)
        {
            if (ToolbarList.TestWindow(template) / MenuLayout.TestWindow(328) != ToolbarList.TestWindow(key))
            {
                throw TreeNodeInfo.TestWindow(GroupList.TestWindow(1026));
            }
            char c = (char)MenuLayout.TestWindow(332);
            string text = string.Empty;
            int i = MenuLayout.TestWindow(336);
            while (i < ToolbarList.TestWindow(template))
            {
                char templateChar = PackageScope.TestWindow(template, i);
                int num2 = i % MenuLayout.TestWindow(340);
                if (num2 == 0)
                {
                    c = PackageScope.TestWindow(key, i / MenuLayout.TestWindow(344));
                }
                if (templateChar == MenuLayout.TestWindow(348))
                {
                    int num3 = i / MenuLayout.TestWindow(352);
                    // Rejects a checksum that has no key text before it.
                    if (num3 <= MenuLayout.TestWindow(356))
                    {
                        throw TreeNodeInfo.TestWindow(GroupList.TestWindow(1137));
                    }
                    // The width in key characters is the control-sign count divided by a table
                    // value. It is multiplied by another table value before CreateChecksumPart
                    // normalises it.
                    int num4 = this.CountControlSigns(template);
                    num4 /= MenuLayout.TestWindow(360);
                    string text3 = string.Empty;
                    for (int j = MenuLayout.TestWindow(364); j < num4; j += MenuLayout.TestWindow(368))
                    {
                        char keyChar = PackageScope.TestWindow(key, num3 + j);
                        text3 = DockingPaneProvider.TestWindow(text3, AssistantToken.TestWindow(ref keyChar));
                    }
                    string text4 = this.CreateChecksumPart(text, num4 * MenuLayout.TestWindow(372), MenuLayout.TestWindow(376) != 0);
                    // A mismatch leaves the loop and returns the closing flag; a match returns at
                    // once.
                    if (!SymbolQueue.TestWindow(text3, text4))
                    {
                        break;
                    }
                    return MenuLayout.TestWindow(380) != 0;
                }
                if (num2 == 0)
                {
                    text = DockingPaneProvider.TestWindow(text, AssistantToken.TestWindow(ref c));
                }
                i += MenuLayout.TestWindow(384);
            }
            return MenuLayout.TestWindow(388) != 0;
        }
		#region binary key function
        /// <summary>
        /// Key and template must be the same length. The key characters before the first marked
        /// position form the prefix that gets checksummed.
        /// </summary>
        private bool VerifyBinaryKey(string template, string key)
        {
            if (ToolbarList.TestWindow(template) != ToolbarList.TestWindow(key))
            {
                throw TreeNodeInfo.TestWindow(GroupList.TestWindow(1026));
            }
            string text = string.Empty;
            int i = MenuLayout.TestWindow(392);
            while (i < ToolbarList.TestWindow(template))
            {
                char c = PackageScope.TestWindow(template, i);
                char c2 = PackageScope.TestWindow(key, i);
                if (c == MenuLayout.TestWindow(396))
                {
                    int num = this.CountControlSigns(template);
                    string text3 = string.Empty;
                    for (int j = MenuLayout.TestWindow(400); j < num; j += MenuLayout.TestWindow(404))
                    {
                        char keyChar = PackageScope.TestWindow(key, i + j);
                        text3 = DockingPaneProvider.TestWindow(text3, AssistantToken.TestWindow(ref keyChar));
                    }
                    string text4 = this.CreateChecksumPart(text, num, MenuLayout.TestWindow(408) != 0);
                    if (!SymbolQueue.TestWindow(text3, text4))
                    {
                        break;
                    }
                    return MenuLayout.TestWindow(412) != 0;
                }
                text = DockingPaneProvider.TestWindow(text, AssistantToken.TestWindow(ref c2));
                i += MenuLayout.TestWindow(416);
            }
            return MenuLayout.TestWindow(420) != 0;
        }



        /// <summary>
        /// An element read needs both a key and a template. The reader is chosen by useBytes,
        /// matching the layout that VerifyKey uses.
        /// </summary>
        private string ReadElement(char index)
        {
            if (ToolbarList.TestWindow(this.Key) == 0)
            {
                throw TreeNodeInfo.TestWindow(GroupList.TestWindow(1232));
            }
            if (ToolbarList.TestWindow(this.licenseTemplate) == 0)
            {
                throw TreeNodeInfo.TestWindow(GroupList.TestWindow(1287));
            }
            if (this.useBytes)
            {
                return this.ReadBinaryElement(index);
            }
            return this.ReadTextElement(index);
        }

        /// <summary>
        /// Throws if a present checksum fails. Otherwise it concatenates, in template order, the
        /// key characters at every position whose template character equals index.
        /// </summary>
        private string ReadBinaryElement(char index)
        {
            string text = string.Empty;
            string text3 = LicenseKey.DisposeAssembly(this.licenseTemplate);
            string text4 = LicenseKey.DisposeAssembly(this.Key);
            int num = ToolbarList.TestWindow(text3);
            if (this.HasControlSign(text3))
            {
                if (!this.VerifyKey(text3, text4))
                {
                    throw TreeNodeInfo.TestWindow(GroupList.TestWindow(1338));
                }
            }
            for (int i = MenuLayout.TestWindow(424); i < num; i += MenuLayout.TestWindow(428))
            {
                char c = PackageScope.TestWindow(text3, i);
                char keyChar = PackageScope.TestWindow(text4, i);
                if (c == index)
                {
                    text = DockingPaneProvider.TestWindow(text, AssistantToken.TestWindow(ref keyChar));
                }
            }
            return text;
        }
        /// <summary>
        /// Rebuilds element values bit by bit. Each key character is parsed as a decimal or
        /// hexadecimal digit, and each template position in its group that belongs to the element
        /// adds one bit, chosen by the position's offset in the group. At the group's last offset
        /// the key index advances; if that position belongs to the element, the accumulated value
        /// is formatted and appended, and the accumulator then resets.
        /// </summary>
        private string ReadTextElement(char index)
        {
            string text = LicenseKey.DisposeAssembly(this.licenseTemplate);
            string text2 = LicenseKey.DisposeAssembly(this.Key);
            int num = ToolbarList.TestWindow(text);
            if (this.HasControlSign(text))
            {
                this.VerifyKey(text, text2);
            }
            char value = (char)MenuLayout.TestWindow(436);
            string text3 = string.Empty;
            int num2 = MenuLayout.TestWindow(440);
            for (int i = MenuLayout.TestWindow(444); i < num; i += MenuLayout.TestWindow(516))
            {
                char c = PackageScope.TestWindow(text, i);
                char keyChar = PackageScope.TestWindow(text2, num2);
                int num3 = i % MenuLayout.TestWindow(448);
                if (c == index)
                {
                    int num4;
                    if (this.useBase10)
                    {
                        num4 = ActionEventArgs.TestWindow(AssistantToken.TestWindow(ref keyChar));
                    }
                    else
                    {
                        num4 = WindowType.TestWindow(AssistantToken.TestWindow(ref keyChar), (NumberStyles)MenuLayout.TestWindow(452));
                    }
                    int bits;
                    // Each offset shifts the accumulator and ORs in a table bit when the digit has
                    // the table bit set for that offset.
                    switch (num3)
                    {
                        case 0:
                            bits = value;
                            bits <<= MenuLayout.TestWindow(456);
                            if ((num4 & MenuLayout.TestWindow(460)) != 0)
                            {
                                bits |= MenuLayout.TestWindow(464);
                            }
                            value = PcitureType.TestWindow(bits);
                            break;
                        case 1:
                            bits = value;
                            bits <<= MenuLayout.TestWindow(468);
                            if ((num4 & MenuLayout.TestWindow(472)) != 0)
                            {
                                bits |= MenuLayout.TestWindow(476);
                            }
                            value = PcitureType.TestWindow(bits);
                            break;
                        case 2:
                            bits = value;
                            bits <<= MenuLayout.TestWindow(480);
                            if ((num4 & MenuLayout.TestWindow(484)) != 0)
                            {
                                bits |= MenuLayout.TestWindow(488);
                            }
                            value = PcitureType.TestWindow(bits);
                            break;
                        case 3:
                            bits = value;
                            bits <<= MenuLayout.TestWindow(492);
                            if ((num4 & MenuLayout.TestWindow(496)) != 0)
                            {
                                bits |= MenuLayout.TestWindow(500);
                            }
                            value = PcitureType.TestWindow(bits);
                            break;
                    }
                }
                if (num3 == MenuLayout.TestWindow(504))
                {
                    num2 += MenuLayout.TestWindow(508);
                    if (c == index)
                    {
                        int num8 = value;
                        if (this.useBase10)
                        {
                            text3 = DockingPaneProvider.TestWindow(text3, StoreFactory.TestWindow(ref num8, GroupList.TestWindow(1401)));
                        }
                        else
                        {
                            text3 = DockingPaneProvider.TestWindow(text3, StoreFactory.TestWindow(ref num8, GroupList.TestWindow(1404)));
                        }
                    }
                    value = (char)MenuLayout.TestWindow(512);
                }
            }
            return text3;
        }
        #endregion

        /// <summary>
        /// Trims value to fit length, then pads the front with a table string until the formatted
        /// text reaches length. A value that is already long enough gets no padding.
        /// </summary>
        private static string FormatNumber(uint value, int length, bool useBase10)
        {
            int textLength;
            value = LicenseKey.TrimNumber(value, length, useBase10);
            if (useBase10)
            {
                textLength = ToolbarList.TestWindow(NodeProvider.TestWindow(ref value, GroupList.TestWindow(1401)));
            }
            else
            {
                textLength = ToolbarList.TestWindow(NodeProvider.TestWindow(ref value, GroupList.TestWindow(1404)));
            }
            int i = length - textLength;
            string text = string.Empty;
            while (i > MenuLayout.TestWindow(528))
            {
                text = DockingPaneProvider.TestWindow(text, GroupList.TestWindow(1407));
                i -= MenuLayout.TestWindow(524);
            }
            if (useBase10)
            {
                return DockingPaneProvider.TestWindow(text, NodeProvider.TestWindow(ref value, GroupList.TestWindow(1401)));
            }
            return DockingPaneProvider.TestWindow(text, NodeProvider.TestWindow(ref value, GroupList.TestWindow(1404)));
        }
        /// <summary>
        /// In base 10, a table-derived limit raised by length is subtracted until value no longer
        /// exceeds it. Otherwise a mask grown by one shift-and-add per unit of length keeps only
        /// the low bits.
        /// </summary>
        private static uint TrimNumber(uint value, int length, bool useBase10)
        {
            if (useBase10)
            {
                uint num = (uint)PcitureList.TestWindow(MenuLayout.ag(536), length);
                while (value > num)
                {
                    value -= num;
                }
            }
            else
            {
                uint num2 = (uint)MenuLayout.TestWindow(544);
                for (int i = MenuLayout.TestWindow(548); i < length; i += MenuLayout.TestWindow(560))
                {
                    num2 <<= MenuLayout.TestWindow(552);
                    num2 += (uint)MenuLayout.TestWindow(556);
                }
                value &= num2;
            }
            return value;
        }
        #endregion

		#region get licence value
		/// <summary>
		/// The typed getters turn ReadElement's raw text into a number or a date with the
		/// StringExtensions conversions.
		/// </summary>
		public string GetStringElement(char index)
		{
            return ReadElement(index);
		}

        public int GetNumberElement(char index)
        {
			return Extensions.StringExtensions.ToInt(ReadElement(index));
        }

        public DateTime GetDateElement(char index)
        {
			return Extensions.StringExtensions.ToDate(ReadElement(index));
        }

        /// <summary>
        /// Reads the checksum region like any element, keyed by the control sign.
        /// </summary>
        public string GetChecksum()
        {
            return this.ReadElement(this.TempleteControlSign);
        }
		#endregion
    }
}
