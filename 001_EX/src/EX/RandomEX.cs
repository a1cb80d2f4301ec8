/*
 * Extension helpers on Random for float ranges, digit strings, percentage rolls and hex strings.
 */
using System;
namespace EX
{
    public static class RandomEX
    {
        public static float range(this Random self,float min,float max)
        {
            // Works in thousandths: range(0.5f, 1.5f) calls Next(500, 1500), which gives 0.5 up to
            // 1.499 and never max.
            min *= 1000;
            max *= 1000;
            return self.Next((int)min,(int)max)/1000.0f;
        }

        public static String getRandomDigitStr(this Random self,int len)
        {
            EX.StringJoiner sj = (EX.StringJoiner)"";
            for (int i = 0; i < len; i++)
            {
                sj += self.Next(10);
            }
            return (string)sj;
        }


        public static bool getPersent100(this Random self,int x)
        {
            if (self.Next(100) < x)
            {
                return true;
            }
            return false;
        }

        public static int getPersent100(this Random self,int x1,int x2,int x3)
        {
            // One roll from 0 to 99: with 20 and 30, rolls 0 to 19 give 0, 20 to 49 give 1, and
            // the rest give 2.
            int rr = self.Next(100);

            if(rr < x1)
            {
                return 0;
            }
            else if(rr < (x1+x2))
            {
                return 1;
            }

            return 2;
        }

        public static string getRandomstr(this Random self,int len)
        {
            byte[] bts = new byte[len];
            self.NextBytes(bts);

            // Gives dash-separated hex pairs, 3*len-1 characters when len is above 0.
            return BitConverter.ToString(bts);
        }

    }
}
