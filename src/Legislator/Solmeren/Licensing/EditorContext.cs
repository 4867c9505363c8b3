/*
 * Key element backed by a DateTime: getValue hands out the date's string form in consecutive
 * slices, and isValueCorrect compares a count with a value derived through TelvirixHelper.
 * CurrentPosition carries the slice offset between calls, so getOffset must reset it before
 * reading from the start again.
 */
using System;
using Solmeren.Licensing.Extensions;

namespace Solmeren.Licensing
{
    sealed class EditorContext : Condition
    {
        private DateTime _time;

        public EditorContext(bool bytes, bool useBase, DateTime time)
            : base(bytes, useBase)
        {
            _time = time;
        }

        public override bool isValueCorrect(int i)
        {
            try
            {
                var lBits = 8;
                if (!UseBase10)
                {
                    lBits = 5;
                }

                // DecompressMe gets the original i; the divide by 32 below changes only the
                // comparison, and only when neither UseBase10 nor UseBytes is set.
                var _i = Char.ConvertToUtf32(TelvirixHelper.DecompressMe(i, lBits), lBits);
                
                if (!UseBase10)
                {
                    if (!UseBytes)
                    {
                        i = i / 32;
                    }
                }

                var _ii = Convert.ToInt32(_i);

                if (_ii == (int)_i)
                {
                    _ii = _ii + 1;
                }
                if (_ii > i)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                // Any failure, including an index out of range, surfaces as WrongKey.
                throw new LicensingFailure("WrongKey");
            }
            
        }

        public override string getValue(int i)
        {
            var r = _time.ToDate().Substring(CurrentPosition, i);
            CurrentPosition += i;
            return r;
        }
    }
}
