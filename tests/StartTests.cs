/*
 * Checks that a first run opens the login screen with empty fields and writes a default user file,
 * and that ArrayOfXElement survives a write-then-read XML round trip. Run, Screen and Read come
 * from Session.
 */
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using myDiary.WeatherService;
using Xunit;

public class StartTests : Session
{
    [Fact]
    public void FirstStartShowsLoginAndWritesTheDefaultUser()
    {
        string screen = Screen(Run());

        Assert.StartsWith("== /Login.xaml\n", screen);
        Assert.Contains("txtUserName: []", screen);
        Assert.Contains("passwordBox1: []", screen);
        Assert.Contains("chkRemberMe: [ ] 记住我", screen);
        Assert.Contains("btnGoin: (登录)", screen);
        Assert.Equal("admin|admin", Read("UserInfosFolder/UserInfo.dat"));
    }

    [Fact]
    public void ArrayOfXElementCarriesItsNodesAcross()
    {
        var sent = new ArrayOfXElement();
        sent.Nodes.Add(new XElement("city", "济南"));
        // The nested child and attribute make the round trip cover structure, not just text
        // values.
        sent.Nodes.Add(new XElement("weather", new XAttribute("sky", "晴"), new XElement("low", 3)));
        var xml = new StringWriter();
        using (var writer = XmlWriter.Create(xml))
        {
            // The reader consumes this same wrapper with ReadStartElement, so ReadXml starts at
            // the nodes on both sides.
            writer.WriteStartElement("result");
            sent.WriteXml(writer);
            writer.WriteEndElement();
        }

        var received = new ArrayOfXElement();
        using (var reader = XmlReader.Create(new StringReader(xml.ToString())))
        {
            reader.ReadStartElement("result");
            received.ReadXml(reader);
        }

        // XElement has no value equality, so the nodes are compared by their serialized strings,
        // in order.
        Assert.Equal(sent.Nodes.Select(n => n.ToString()), received.Nodes.Select(n => n.ToString()));
    }
}
