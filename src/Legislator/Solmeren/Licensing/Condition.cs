namespace Solmeren.Licensing
{
    /// <summary>
    /// Klasa reprezentująca dany element klucza.
    /// Stanowi bazę dla klas reprezentujących poszczególne parametry klucza (data, liczby ind., i.t.d)
    /// </summary>
    abstract class Condition
    {
        /// <summary>
        /// Read offset into the value text; getValue advances it and getOffset resets it to zero.
        /// </summary>
        private int _position;
        private bool _uSeBytes;
        private bool _uSeBase;



        public Condition(bool bytes, bool useBase)
        {
            UseBytes = bytes;
            UseBase10 = useBase;
        }

        /// <summary>
        /// Obecna pozycja pozycja klucza
        /// </summary>
        public int CurrentPosition
        {
            get
            {
                return _position;
            }
            protected set
            {
                _position = value;
            }
        }

        /// <summary>
        /// Określa, czy klasa potomna używa konwersji znaków ascii-base10
        /// </summary>
        protected bool UseBytes
        {
            get
            {
                return _uSeBytes;
            }
            private set
            {
                _uSeBytes = value;
            }
        }

        protected bool UseBase10
        {
            get
            {
                return _uSeBase;
            }
            private set
            {
                _uSeBase = value;
            }
        }

        /// <summary>
        /// Metoda walidująca poprawność klucza.
        /// </summary>
        public abstract bool isValueCorrect(int i);

        /// <summary>
        /// Metoda zeruje przesunięcie.
        /// </summary>
        public void getOffset()
        {
            this.CurrentPosition = 0;
        }

        /// <summary>
        /// Counts the delimiter characters in str and, only when there is at least one, asks the
        /// subclass to validate that count.
        /// </summary>
        public void validateRequare(string str, char delimiter)
        {
            int num = 0;
            int idx = 0;
            while (idx < str.Length)
            {
                if (str.Substring(idx, 1) == delimiter.ToString())
                {
                    num++;
                }
                idx++;
            }
            // A string with no delimiters is never validated and never throws here.
            if (num != 0)
            {
                if (!isValueCorrect(num))
                {
                    // Any failed check is reported as "Expired", whatever the subclass tested.
                    throw new LicensingFailure("Expired");
                }
            }
        }

        /// <summary>
        /// Metoda pobiera znaczenia z podanego klucza.
        /// </summary>
        public abstract string getValue(int i);

        /// <summary>
        /// The key builder's names for the checks above: whether the value fits its bit count, the next part of the
        /// value, the reset of the offset and the check of the value against its places in the template.
        /// </summary>
        public virtual bool TestWindow(int bitCount) => isValueCorrect(bitCount);

        public virtual string UncheckMethod(int bitCount) => getValue(bitCount);

        public void DisposeAssembly() => getOffset();

        public void DisposeAssembly(string template, char index) => validateRequare(template, index);
    }
}
