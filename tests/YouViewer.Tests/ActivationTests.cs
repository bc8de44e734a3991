/*
 * Checks two things: that the form's alias properties write through to the properties the licence
 * check reads, and that a LicenseInfo survives a DataContractSerializer round trip with its
 * HardwareId intact.
 */
using System.IO;
using System.Runtime.Serialization;
using App;
using Xunit;

public class ActivationTests
{
    [Fact]
    public void KeyTypedIntoTheFormIsTheKeyTheLicenceCheckReads()
    {
        // The instance is static, so these values persist for any later test in the same process.
        ActivationViewModel vm = ActivationViewModel.GetInstance();
        vm.UserKey = "ABCD-1234";
        vm.UserEmail = "info@example.com";
        Assert.Equal("ABCD-1234", vm.LicenseKey);
        Assert.Equal("info@example.com", vm.Email);
    }

    [Fact]
    public void KeyFileReadsBackWithThisMachinesId()
    {
        YouViewer.LicenseInfo written = YouViewer.LicenseInfo.GetLicenseInfo();
        written.LicenseKey = "ABCD-1234";
        var serializer = new DataContractSerializer(typeof(YouViewer.LicenseInfo));
        var stream = new MemoryStream();
        serializer.WriteObject(stream, written);
        // The stream is rewound because ReadObject would otherwise start at the end of what
        // WriteObject wrote.
        stream.Position = 0;
        var read = (YouViewer.LicenseInfo)serializer.ReadObject(stream);
        Assert.Equal("ABCD-1234", read.LicenseKey);
        // getMachineID hashes the machine name, so it gives the same value here as inside
        // GetLicenseInfo.
        Assert.Equal(SecondaryUtilities.getMachineID(), read.HardwareId);
    }
}
