/*
 * Declares an empty service class with no members or behavior.
 */
namespace BELLERIA.Data
{
    public class FdService
    {
    }
}
