namespace RegisterMx
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Security.Cryptography;
    using System.Text;

    public static class Register
    {
        /// <summary>
        /// 注册授权
        /// </summary>
        ///
        /// <returns>
        /// Bool.
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool RegisterControl()
        {
            // NoInlining on this method keeps GetCallingAssembly pointing at the code that called
            // RegisterControl, not at a method it was inlined into.
            var currentAssembly = Assembly.GetCallingAssembly();
            return RegisterControl(currentAssembly);
        }

        /// <summary>
        /// 注册授权
        /// </summary>
        /// <returns>
        /// Bool.
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool RegisterControl(Assembly asm)
        {
            bool flag = false;
            try
            {
                HashSet<string> datas = new HashSet<string>();
                datas.Add("Control.png");
                datas.Add("<ALLOWED_PRODUCT_HASH_2>");
                datas.Add("<ALLOWED_PRODUCT_HASH_3>");

                // A missing product or company attribute throws here or just below, and the catch
                // turns that into false.
                var attrs = asm.GetCustomAttributes
                    (typeof(AssemblyProductAttribute), false) as object[];
                var attrsCompany = Attribute.GetCustomAttribute(asm, typeof(AssemblyCompanyAttribute)) as AssemblyCompanyAttribute;

                string comp = attrsCompany.Company.ToString();
                string prod = ((AssemblyProductAttribute)attrs[0]).Product.ToString();

                byte[] bytesProd = Encoding.UTF8.GetBytes(prod);
                byte[] bytes = Encoding.UTF8.GetBytes(comp);

                // One MD5 instance serves both hashes, because each ComputeHash call starts a
                // fresh hash.
                var md5 = new MD5CryptoServiceProvider();
                byte[] hashBytesProd = md5.ComputeHash(bytesProd);
                byte[] hashBytes = md5.ComputeHash(bytes);
                md5.Dispose();

                // Each byte becomes two lowercase hex digits, for example 0x0A gives "0a", so a
                // 16-byte hash gives 32 characters.
                var builder = new StringBuilder();
                foreach (var b in hashBytesProd)
                {
                    builder.Append(b.ToString("x2"));
                }

                string procs = builder.ToString();
                // Clearing lets the company hash reuse the builder without the product hash in
                // front of it.
                builder.Clear();
                foreach (var b in hashBytes)
                {
                    builder.Append(b.ToString("x2"));
                }

                var str = builder.ToString();
                // The key is only decoded and the component only created once both checks pass.
                if (str != "98-CA-6A-E3-3B-70-A0-16-D7-7E-C4-5E-51-37-7A-2D")
                {
                    flag = false;
                }
                else if (datas.Contains(procs) == false)
                {
                    flag = false;
                }
                else
                {
                    var txtKey = H2Txt("<MXDRAW_LICENSE_KEY_HEX>");
                    var cadApplication = (MxDrawXLib.MxDrawApplication)System.Activator.CreateInstance
                        (System.Type.GetTypeFromCLSID(new System.Guid("9b817a10-629b-4993-b3af-70d529372926")));
                    cadApplication.InitMxDrawOcx("", "", "", "", txtKey);
                    flag = true;
                }
            }
            catch (System.Exception)
            {
                flag = false;
            }

            return flag;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string H2Txt(string str)
        {
            byte[] ss = new byte[str.Length / 2];
            // Reads two characters per byte; with an odd length the last character is ignored.
            for (int i = 0, j = 0; j < str.Length - 1; j += 2, i++)
            {
                ss[i] = System.Convert.ToByte(str.Substring(j, 2));
            }

            return Encoding.ASCII.GetString(ss);
        }
    }
}
