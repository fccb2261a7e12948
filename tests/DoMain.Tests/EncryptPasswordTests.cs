/*
 * Checks Rep_EncryptPassword by asserting the stored-password form for "admin" under MD5, then a
 * DES round trip with the same key given to both encrypt arguments and to the decrypt.
 */
using DoMain.Repository;
using Xunit;

namespace DoMain.Tests
{
    public class EncryptPasswordTests
    {
        [Fact]
        public void Stored_passwords_are_the_upper_case_MD5_hex_of_the_plain_text()
        {
            Assert.Equal("218F60A4646382DF68F2993D74C3FB8C", new Rep_EncryptPassword().EncryptPassword("admin", "MD5"));
        }

        [Fact]
        public void A_DES_cipher_made_with_the_site_key_decrypts_with_the_two_argument_form()
        {
            Rep_EncryptPassword pass = new Rep_EncryptPassword();
            // The plain text mixes ASCII and Chinese characters, so the round trip also covers
            // non-ASCII input.
            string plain = "Data Source=app.db;用户";
            string cipher = pass.DESEncrypt(plain, "CHANGEME", "CHANGEME");
            Assert.NotEqual(plain, cipher);
            Assert.Equal(plain, pass.DecryptDES(cipher, "CHANGEME"));
        }
    }
}
