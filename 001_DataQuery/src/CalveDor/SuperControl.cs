/*
 * Gates a machine fingerprint and a Triple DES helper behind a fixed unlock string. The
 * SuperControl constructor compares its byte argument with a constant and stores the result in
 * isValidate. Each public method either checks that flag itself and returns null when it is false,
 * or reaches it through GetSystemDir(string). Values derive from the Windows system directory,
 * read through kernel32 or WMI; GetSerialNumber folds that directory's creation time into a
 * number. CreateKey, EncryptTo and DecryptTo pass the constant DataEncrypt expects, and
 * DataEncrypt hashes the caller's key bytes into a Triple DES key and IV and streams data through
 * a CryptoStream in 64 KB chunks.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Management;

namespace CalveDor
{
    public class SuperControl
    {
        /// <summary>
        /// Native kernel32 call that fills lpBuffer with the system directory path and returns the
        /// number of characters written, or 0 on failure.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32")]
        public static extern UInt32 GetSystemDirectory(char[] lpBuffer, UInt32 uSize);
        /// <summary>
        /// Written only by the constructor, so an instance stays locked or unlocked for its whole
        /// life.
        /// </summary>
        private bool isValidate = false;		//!>是否合法标志
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="pwd">构造函数参数</param>
        public SuperControl(byte[] pwd)
        {
            // The bytes are decoded with the platform default code page and trimmed, so leading or
            // trailing whitespace in pwd does not affect the match.
            string str = Encoding.Default.GetString(pwd).Trim();
            if (str.CompareTo("{A66AE75E-59BB-45de-A5479D8F0FF781C0}") == 0)
            {
                isValidate = true;
            }
            else
            {
                isValidate = false;
            }
        }
        /// <summary>
        /// 获取系统文件目录的创建时间
        /// </summary>
        /// <returns>返回系统文件目录的创建时间</returns>
        public DateTime GetSysTime()
        {
            // The loopback address makes the WMI query run against the local machine; element 0 is
            // the SystemDirectory property.
            string[] compPara = GetSystemDir("127.0.0.1");
            DirectoryInfo di = new DirectoryInfo(compPara[0].Trim());
            return di.CreationTime;
        }
        /// <summary>
        /// 获取序列码，序列码是根据系统文件目录的创建时间，通过一定的运算得到的结果
        /// </summary>
        /// <returns>返回序列号</returns>
        public long GetSerialNumber()
        {
            string[] compPara = GetSystemDir("127.0.0.1");
            DirectoryInfo di = new DirectoryInfo(compPara[0].Trim());
            // The parts are weighted and summed in int, then widened to long. For example, day 10
            // adds 9990 and month 3 adds only 3. Even with year 9999 and every other part at its
            // maximum the sum stays near 1.02 million, far below int overflow.
            long SN = (di.CreationTime.Year * 99) + di.CreationTime.Month + (di.CreationTime.Day * 999) + di.CreationTime.Hour + di.CreationTime.Minute + di.CreationTime.Second + di.CreationTime.Millisecond;
            // The multiply is done in long; about 1.02 million times 98765432 gives roughly
            // 1.0e14, well inside the long range.
            SN *= 98765432;
            return SN;
        }
        /// <summary>
        /// 本函数调用kernel32.dll，GetSystemDirectory获取计算机系统文件系统目录，通常返回C:\\WINDOWS\\SYSTEM32，此值一般情况下不随系统启动次数变化，除非重新安装系统文件，可用来设置计算机特征码
        /// </summary>
        /// <returns>返回系统信息</returns>
        public string GetSystemDir()
        {
            if (!isValidate)
            {
                return null;
            }
            // 256 characters is the buffer size passed to the native call below.
            char[] sysDir = new char[256];
            UInt32 size = GetSystemDirectory(sysDir, 256);
            string te = "";
            if (size > 0)
            {
                // The loop copies only the characters the call reports and never runs past the
                // array. A return of 0 leaves te as an empty string rather than null.
                for (int i = 0; i < size && i < sysDir.Length; i++)
                {
                    string t = sysDir[i].ToString();
                    if (t.Length > 0) te += t;
                }
            }
            return te;
        }
        /// <summary>
        /// 获取指定IP系统文件目录
        /// </summary>
        /// <param name="IpAddress">指定目标IP地址</param>
        /// <returns>返回系统文件信息</returns>
        public string[] GetSystemDir(string IpAddress)
        {
            if (!isValidate)
            {
                return null;
            }
            // Builds a WMI path to the cimv2 namespace on the given host; a remote IP needs WMI
            // access to that machine.
            ManagementScope ms = new ManagementScope("\\\\" + IpAddress + "\\root\\cimv2");
            ObjectQuery query = new ObjectQuery("SELECT * FROM Win32_OperatingSystem");
            ManagementObjectSearcher search = new ManagementObjectSearcher(ms, query);
            ManagementObjectCollection searchs = search.Get();
            string[] ret = new string[2];
            // If several operating system objects are returned, the last one wins. If none are
            // returned, both slots stay null.
            foreach (ManagementObject MO in searchs)
            {
                ret[0] = MO["SystemDirectory"].ToString();
                ret[1] = MO["SerialNumber"].ToString();
            }
            return ret;
        }
        /// <summary>
        /// 利用前成码，后成码，组合成加密密钥
        /// </summary>
        /// <param name="FrontCode">前成码</param>
        /// <param name="BackCode">后成码</param>
        /// <returns>返回加密密钥</returns>
        public byte[] CreateKey(string FrontCode, string BackCode)
        {
            if (!isValidate)
            {
                return null;
            }
            // The key material is the two codes joined end to end, encoded with the default code
            // page.
            byte[] Key = Encoding.Default.GetBytes(FrontCode + BackCode);
            // Despite its name, this array is passed as the key argument of EncryptTo. The result
            // is FrontCode+BackCode encrypted under a key hashed from BackCode alone.
            byte[] IV = Encoding.Default.GetBytes(BackCode);
            Key = EncryptTo(Key, IV);
            return Key;
        }
        /// <summary>
        /// 对一个任意大小的任意字节数组进行加密
        /// </summary>
        /// <param name="mIn">加密源码</param>
        /// <param name="key">加密所需密钥</param>
        /// <returns>加密后结果</returns>
        public byte[] EncryptTo(byte[] mIn, byte[] key)
        {
            if (!isValidate)
            {
                return null;
            }
            // This constant is the one DataEncrypt's constructors check for. Without it they
            // return before deriving a key.
            byte[] ina = Encoding.Default.GetBytes("F6123267BB2D4092A72ADD0A170D9CA9");
            SuperControl.DataEncrypt DE = new SuperControl.DataEncrypt(key, ina);
            byte[] ret = DE.EncryptTo(mIn);
            return ret;
        }
        /// <summary>
        /// 对用EncryptTo加密后的数据进行解密操作，得到解密前的数据
        /// </summary>
        /// <param name="eIn">加密数组</param>
        /// <param name="key">解密密钥</param>
        /// <returns>解密后结果</returns>
        public byte[] DecryptTo(byte[] eIn, byte[] key)
        {
            if (!isValidate)
            {
                return null;
            }
            byte[] ina = Encoding.Default.GetBytes("F6123267BB2D4092A72ADD0A170D9CA9");
            SuperControl.DataEncrypt DE = new SuperControl.DataEncrypt(key, ina);
            byte[] ret = DE.DecryptTo(eIn);
            return ret;
        }
        /// <summary>
        /// 加解密类
        /// </summary>
        public class DataEncrypt
        {
            /// <summary>
            /// Created in GenKey. The default Triple DES mode and padding apply, CBC with PKCS7, so
            /// ciphertext is padded to a multiple of 8 bytes: 5 input bytes give 8, and 8 give 16.
            /// </summary>
            private TripleDESCryptoServiceProvider _des;              //本对象主加密方法
            /// <summary>
            /// Despite the name, this holds a SHA-512 instance; its 64-byte digest supplies both
            /// the key and the IV.
            /// </summary>
            private SHA512Managed _sha1;                              //生成Key和IV的加密算法
            private byte[] _key = new byte[24];                       //加密需要的Key，在构造函数里赋值
            private byte[] _iv = new byte[8];                         //加密需要的IV，在构造函数里赋值
            /// <summary>
            /// 0x10000 is 65536 bytes, the chunk size for every read and write loop below.
            /// </summary>
            private int _buffCount = 0x10000;                         //被加密源的块，块越大，速度越快，耗资源也越多

            /// <summary>
            /// 构造函数，可生成唯一的加密、解密器
            /// </summary>
            /// <param name="key">加密的Key，也就是密码，可以为字符串或字节组</param>
            /// <param name="ina">验证码</param>
            public DataEncrypt(string key, byte[] ina)
            {
                // The key is derived only when ina matches the constant; otherwise the object is
                // left without a key or a cipher.
                string str = Encoding.Default.GetString(ina).Trim();
                if (str.CompareTo("F6123267BB2D4092A72ADD0A170D9CA9") != 0)
                {
                    return;
                }
                if (key == null) throw new ArgumentNullException("key不能为null值");
                if (key == "") throw new ArgumentException("key不能为空字符串");
                // Strings are turned into bytes with the default code page, so the same text on
                // machines with different code pages can yield different keys.
                byte[] skey = System.Text.Encoding.Default.GetBytes(key);
                GenKey(skey);
            }
            /// <summary>
            /// 构造函数，可生成唯一的加密，解密器
            /// </summary>
            /// <param name="key">加密的Key，也就是密码，可以为字符串或字节组</param>
            /// <param name="ina">验证码</param>
            public DataEncrypt(byte[] key, byte[] ina)
            {
                // This follows the same gate as the string overload; a null or empty key is
                // rejected only after ina has matched.
                string str = Encoding.Default.GetString(ina).Trim();
                if (str.CompareTo("F6123267BB2D4092A72ADD0A170D9CA9") != 0)
                {
                    return;
                }
                if (key == null) throw new ArgumentNullException("key不能为null值");
                if (key.Length == 0) throw new ArgumentException("key长度必须大于0");
                GenKey(key);
            }
            /// <summary>
            /// 根据Key数组或字符串，生成_Key和_IV
            /// </summary>
            /// <param name="buff">加密密钥源数组</param>
            private void GenKey(byte[] buff)
            {
                _sha1 = new SHA512Managed();
                byte[] buffs = _sha1.ComputeHash(buff);        //生成的buffs有64个元素
                // The key gets digest bytes 0 to 23, and the IV gets bytes 24 to 31; the remaining
                // 32 bytes are unused. The same key bytes therefore always give the same key and
                // IV.
                Array.Copy(buffs, 0, _key, 0, 24);             //0~24给Key(Key为24个字节)
                Array.Copy(buffs, 24, _iv, 0, 8);              //24~32给IV(IV为8个字节)
                _des = new TripleDESCryptoServiceProvider();
            }

            /// <summary>
            /// 从一个明文文件加密出一个加密文件
            /// </summary>
            /// <param name="mFile">加密前的文件名</param>
            /// <param name="eFile">加密后的文件名</param>
            public void EncryptTo(string mFile, string eFile)
            {

                // Both files are opened before the try block, so if the output cannot be created,
                // the input stream is not closed here.
                FileStream foMin = new FileStream(mFile, FileMode.Open, FileAccess.Read);
                FileStream foEOut = new FileStream(eFile, FileMode.Create, FileAccess.Write);
                try
                {
                    EncryptTo(foMin, foEOut);
                }
                catch
                {
                    throw;
                }
                finally
                {
                    foMin.Close();
                    foEOut.Close();
                }
            }
            /// <summary>
            /// 从一个打开的明文流加密出一个加密文件
            /// </summary>
            /// <param name="mIn">要加密的明文流</param>
            /// <param name="eFile">加密后的文件名</param>
            public void EncryptTo(Stream mIn, string eFile)
            {
                FileStream foEOut = new FileStream(eFile, FileMode.Create, FileAccess.Write);
                try
                {
                    EncryptTo(mIn, foEOut);
                }
                catch
                {
                    throw;
                }
                finally
                {
                    foEOut.Close();
                }
            }
            /// <summary>
            /// 从一个内存中的明文数组加密一个内存中的加密数组
            /// </summary>
            /// <param name="mIn">明文数组</param>
            /// <returns>返回加密数组</returns>
            public byte[] EncryptTo(byte[] mIn)
            {
                byte[] buff = null;
                if (mIn == null || mIn.Length == 0)
                {
                    // Null or empty input is returned as is, with no padding block, so DecryptTo
                    // hands it back unchanged too.
                    return mIn;
                }
                MemoryStream msOin = new MemoryStream(mIn);
                MemoryStream msEOut = new MemoryStream();
                try
                {
                    EncryptTo(msOin, msEOut);
                    // ToArray still works after the MemoryStream is closed. This matters because
                    // closing the CryptoStream in the private EncryptTo also closes msEOut.
                    buff = (byte[])msEOut.ToArray().Clone();
                }
                catch
                {
                    throw;
                }
                finally
                {
                    msOin.Close();
                    msEOut.Close();
                }
                return buff;
            }
            /// <summary>
            /// 解密一个二进制加密文件，并将结果保存到一个文件里面
            /// </summary>
            /// <param name="eFile">要解密的文件名，要解密的二进制加密文件的存储位置</param>
            /// <param name="mFile">解密后原始文件保存文件名</param>
            public void DecryptTo(string eFile, string mFile)
            {
                FileStream foEIn = new FileStream(eFile, FileMode.Open, FileAccess.Read);
                FileStream foMOut = new FileStream(mFile, FileMode.Create, FileAccess.Write);
                try
                {
                    DecryptTo(foEIn, foMOut);
                }
                catch
                {
                    throw;
                }
                finally
                {
                    foEIn.Close();
                    foMOut.Close();
                }
            }
            /// <summary>
            /// 解密一个二进制加密文件，并将结果写入到明文流里面。
            /// </summary>
            /// <param name="eFile">要解密的流，要解密的二进制加密文件的存储位置</param>
            /// <param name="mOut">解密后原始明文写入的流</param>
            public void DecryptTo(string eFile, Stream mOut)
            {
                FileStream foEIn = new FileStream(eFile, FileMode.Open, FileAccess.Read);
                try
                {
                    DecryptTo(foEIn, mOut);
                }
                catch
                {
                    throw;
                }
                finally
                {
                    foEIn.Close();
                }
            }
            /// <summary>
            /// 解密一个加密数组
            /// </summary>
            /// <param name="eIn">加密数组</param>
            /// <returns>返回原始数组</returns>
            public byte[] DecryptTo(byte[] eIn)
            {
                byte[] buff = null;
                if (eIn == null || eIn.Length == 0)
                {
                    return eIn;
                }
                MemoryStream msIn = new MemoryStream(eIn);
                MemoryStream msMOut = new MemoryStream();
                try
                {
                    DecryptTo(msIn, msMOut);
                    buff = (byte[])msMOut.ToArray().Clone();
                }
                catch
                {
                    throw;
                }
                finally
                {
                    msIn.Close();
                    msMOut.Close();
                }
                return buff;
            }
            /// <summary>
            /// 加密方法，一个重载支持明文数组加密
            /// </summary>
            /// <param name="mIn">明文文件流，要加密的明文文件</param>
            /// <param name="eOut">加密后的文件流</param>
            private void EncryptTo(Stream mIn, Stream eOut)
            {
                byte[] buffer = new byte[_buffCount];
                using (CryptoStream cs = new CryptoStream(eOut, _des.CreateEncryptor(_key, _iv), CryptoStreamMode.Write))
                {
                    // The input is read to its end in chunks. The CryptoStream buffers partial
                    // 8-byte blocks and emits the final padded block when closed.
                    int curCount = mIn.Read(buffer, 0, _buffCount);
                    while (curCount > 0)
                    {
                        cs.Write(buffer, 0, curCount);
                        curCount = mIn.Read(buffer, 0, _buffCount);
                    }
                    // Rewinds the input for the caller; this needs a seekable input stream.
                    mIn.Position = 0;
                    cs.Flush();
                    // Closing the CryptoStream writes the final block and also closes eOut, so
                    // callers must not write to eOut afterwards.
                    cs.Close();
                }
            }
            /// <summary>
            /// 解密方法，一个重载支持解密一个明文数组
            /// </summary>
            /// <param name="mIn">加密文件流</param>
            /// <param name="eOut">解密后的文件流</param>
            private void DecryptTo(Stream mIn, Stream eOut)
            {
                byte[] buffer = new byte[_buffCount];
                // Reads decrypted data from mIn. A wrong key or truncated data normally shows up
                // as a CryptographicException when the final block's padding is checked.
                using (CryptoStream cs = new CryptoStream(mIn, _des.CreateDecryptor(_key, _iv), CryptoStreamMode.Read))
                {
                    int curCount = cs.Read(buffer, 0, _buffCount);
                    while (curCount > 0)
                    {
                        eOut.Write(buffer, 0, curCount);
                        curCount = cs.Read(buffer, 0, _buffCount);
                    }
                    eOut.Flush();
                    // Rewinds the output so callers can read the plaintext from the start; the
                    // output stream must therefore be seekable.
                    eOut.Position = 0;
                    // Closing the CryptoStream here also closes mIn, while eOut stays open.
                    cs.Close();
                }
            }
        }
	}
}
