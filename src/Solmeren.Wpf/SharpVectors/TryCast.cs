/*
 * Attempts a reference-type cast; it returns false with a null output when the input is null or
 * isn't a D.
 */
namespace SharpVectors
{
    public static class TryCast
    {
        public static bool Cast<B, D>(B baseObject, out D derivedObject) where D : class 
        {
            if (baseObject == null)
            {
                derivedObject = null;
                return false;
            }
            derivedObject = baseObject as D;
            return derivedObject != null;
        }
    }
}
