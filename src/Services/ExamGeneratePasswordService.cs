/*
 * Builds an eight-character password from a cryptographic random source, drawing from digits alone
 * or from upper-case letters and digits.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace IS.DaldeNia.BLL.Exam.Services
{
    public class ExamGeneratePasswordService
    {
        public static String GeneratePassword(Random rand, bool isNumeric)
        {
            String pool = isNumeric ? "0123456789" : "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789"; // NOTE: When we set IsNumeric=true then password should contain only digits and length is 8
            String password = "";
            using (var rng = RandomNumberGenerator.Create())
            {
                var buffer = new byte[4];
                do
                {
                    rng.GetBytes(buffer);
                    // Each character takes four random bytes as an unsigned integer modulo the
                    // pool size; for example, 1234567 % 10 = 7 picks '7'.
                    password += pool[(int)(BitConverter.ToUInt32(buffer, 0) % (uint)pool.Length)];
                }
                while (password.Length < 8);
            }
            return password;
        }
    }
}
