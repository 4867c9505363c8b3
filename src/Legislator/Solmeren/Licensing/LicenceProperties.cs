/*
 * Holds a decoded licence's expiry date, version, tax number and validity flag, with no checks in
 * any setter.
 */
using System;

namespace Solmeren.Licensing
{
    public class LicenceProperties
    {
        /// <summary>
        /// Until set, ValidTo is DateTime.MinValue, Version is 0, TaxNumber is null and isValid is
        /// false.
        /// </summary>
        private DateTime _dataWaznosci;
        
        private int _wersja;
        private string _nip;
        private bool _isValid;
        public DateTime ValidTo { 
            get {
                    return _dataWaznosci;
                }
            set {
                _dataWaznosci = value;
                }
        }

        public int Version
        {
            get
            {
                return _wersja;
            }
            set
            {
                _wersja = value;
            }
        }

        public string TaxNumber
        {
            get
            {
                return _nip;
            }
            set
            {
                _nip = value;
            }
        }

        public bool isValid
        {
            get
            {
                return _isValid;
            }
            set
            {
                _isValid = value;
            }
        }
    }
}
