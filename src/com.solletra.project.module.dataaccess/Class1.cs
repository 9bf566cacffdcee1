/*
 * Declares an empty public class with no members in the data-access namespace.
 */
namespace com.solletra.project.module.dataaccess
{
    public class Class1
    {
    }
}
