using Xunit;

namespace VisualStudio2010CVeOnDemand.Tests
{
    public class EncryptionFilterTests
    {
        [Fact]
        public void EncryptThenDecryptGivesTheText()
        {
            string strCipher = EncrpytionFilter.Encrypt("Mould 42", "some key");
            Assert.NotEqual("Mould 42", strCipher);
            Assert.Equal("Mould 42", EncrpytionFilter.Decrypt(strCipher, "some key"));
        }
    }
}
