using Altetro;
using Xunit;

public class WebTests
{
    // Treba licencni server iz stubs/ (stubs/licence_server.py), koji uvijek odbija.
    [Fact]
    public void CheckxApp_is_refused_by_the_licence_server()
    {
        // The outcome depends on the running stub server.
        Assert.False(Web.CheckxApp());
    }
}
