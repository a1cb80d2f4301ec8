/*
 * Integer helpers that apply a growth step a given number of times.
 */
namespace EX
{
    public static class MathEX
    {
        /// <summary>
        /// Compounds with truncation at each step: 100 with 0.1 for two steps gives 110, then 121.
        /// </summary>
        public static int accMul(int org, float persent, int times)
        {

            for (int i = 0; i < times; i++)
            {
                org = org + (int)(org * persent);
            }

            return org;

        }

        public static int accPlus(int org, int plus, int times)
        {

            for (int i = 0; i < times; i++)
            {
                org = org + plus;
            }

            return org;

        }
    }
}
