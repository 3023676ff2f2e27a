/*
 * Shows that CdbPass encodes text as Base64 of its UTF-8 bytes and decodes it back. Bad Base64
 * surfaces as FormatException, while encoding null is wrapped in a plain Exception.
 */
using FentaTec;
using System;
using Xunit;

public class CdbPassTests
{
    [Fact]
    public void Base64RoundTripsPersianText()
    {
        var encoded = CdbPass.EncodePasswordToBase64("رمز عبور ۱۲۳");
        Assert.Equal(Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("رمز عبور ۱۲۳")), encoded);
        Assert.Equal("رمز عبور ۱۲۳", CdbPass.DecodeFrom64(encoded));
    }

    [Fact]
    public void Base64ErrorPaths()
    {
        Assert.Throws<FormatException>(() => CdbPass.DecodeFrom64("not base64!"));
        var ex = Assert.Throws<Exception>(() => CdbPass.EncodePasswordToBase64(null));
        Assert.StartsWith("Error in base64Encode", ex.Message);
    }
}
