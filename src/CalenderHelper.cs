/*
 * Empty helper class with only a parameterless constructor.
 */
namespace VelbeLio
{
    public class CalenderHelper
    {
        public CalenderHelper()
        {
        }
    }
}
