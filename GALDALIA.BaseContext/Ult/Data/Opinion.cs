/*
 * The approver's decision; the engine receives its name, "Pass" or "UnPass".
 */
namespace GALDALIA.Ult.Data
{
    public enum Opinion
    {
        UnPass = 0,
        Pass = 1
    }
}
