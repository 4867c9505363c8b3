/*
 * Generic form-control contract: load a T with LoadData, read it back with GetData, and report
 * validity with isValid.
 */
namespace GALRIZO.BestiaPlugin.ReportsWPF.Forms
{
    public interface ControlOptions<T> where T : class
    {
        T GetData();

        void LoadData(T arg);

        bool isValid();
    }
}
