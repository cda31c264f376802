using System;
using System.Security.Cryptography;
using System.Text;

namespace de.Bravavex.MELTEFEN.Cyrpting
{
	/// <summary>
	/// Encrypts texts with AES (Rijndael, 256-bit key, CBC) into Base64 text and back. The key is
	/// derived from the pass phrase; the init vector's UTF-8 bytes (16) are the IV and the salt.
	/// </summary>
	public class RijndaelEnhanced
	{
		private byte[] m_abyKey;
		private byte[] m_abyInitVector;

		public RijndaelEnhanced(string strPassPhrase, string strInitVector)
		{
			m_abyInitVector = Encoding.UTF8.GetBytes(strInitVector);
			using (Rfc2898DeriveBytes deriveBytes = new Rfc2898DeriveBytes(strPassPhrase, m_abyInitVector, 1000))
			{
				m_abyKey = deriveBytes.GetBytes(32);
			}
		}

		public string Encrypt(string strPlainText)
		{
			using (Aes aes = CreateAes())
			using (ICryptoTransform encryptor = aes.CreateEncryptor())
			{
				byte[] abyPlain = Encoding.UTF8.GetBytes(strPlainText);
				return Convert.ToBase64String(encryptor.TransformFinalBlock(abyPlain, 0, abyPlain.Length));
			}
		}

		/// <summary>
		/// Throws a FormatException or CryptographicException for a text that this key did not encrypt.
		/// </summary>
		public string Decrypt(string strCipherText)
		{
			using (Aes aes = CreateAes())
			using (ICryptoTransform decryptor = aes.CreateDecryptor())
			{
				byte[] abyCipher = Convert.FromBase64String(strCipherText);
				return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(abyCipher, 0, abyCipher.Length));
			}
		}

		private Aes CreateAes()
		{
			Aes aes = Aes.Create();
			aes.Mode = CipherMode.CBC;
			aes.Padding = PaddingMode.PKCS7;
			aes.Key = m_abyKey;
			aes.IV = m_abyInitVector;
			return aes;
		}
	}
}
