/*
 * Runs LoadBack through Player.Start against a local HttpListener that serves files from stubs/,
 * so no outside server is needed; the static constructor starts that listener once, before any
 * test runs.
 */
using System.IO;
using System.Net;
using System.Threading.Tasks;
using Xunit;

public class LoadBackTests
{
    const string Address = "http://127.0.0.1:8731/";

    // Serves stubs/ in place of the outside server.
    static LoadBackTests()
    {
        var server = new HttpListener();
        server.Prefixes.Add(Address);
        server.Start();
        // The stub's SendWebRequest blocks the test thread, so the listener must answer on a pool
        // thread, one request at a time.
        Task.Run(() =>
        {
            while (true)
            {
                var context = server.GetContext();
                // The request path is appended to ../../../stubs, resolved from the working
                // directory; a missing file gives 404.
                var file = "../../../stubs" + context.Request.Url.AbsolutePath;
                if (File.Exists(file)) context.Response.OutputStream.Write(File.ReadAllBytes(file));
                else context.Response.StatusCode = 404;
                context.Response.Close();
            }
        });
    }

    [Fact]
    public void StartRequestsPageOne()
    {
        var loadBack = Player.Start();
        Assert.Equal("Página 1", loadBack.pagShow.text);
        Assert.Equal(1, loadBack.currentPage);
    }

    [Fact]
    public void NextLoadsEachPageInTurn()
    {
        var loadBack = Player.Start();
        loadBack.inputFieldURL.text = Address + "pages";
        // Each click moves one page on from page 1, and the fourth wraps back to 1; the image
        // width is ten times the page number.
        foreach (var page in new[] { 2, 3, 4, 1 })
        {
            loadBack.btnNext.onClick.Invoke();
            Assert.Equal("Página " + page, loadBack.pagShow.text);
            Assert.Equal("Texto da página " + page, loadBack.txtLabel.text);
            Assert.Equal(10 * page, loadBack.imgShow.sprite.texture.width);
        }
    }

    [Fact]
    public void EmptyFieldAndFailedPage()
    {
        var loadBack = Player.Start();
        var picture = loadBack.imgShow.sprite = new();
        loadBack.inputFieldURL.text = "";
        loadBack.btnNext.onClick.Invoke();
        Assert.Equal("Digite uma URL", loadBack.txtLabel.text);
        Assert.Equal(1, loadBack.currentPage);
        loadBack.inputFieldURL.text = Address + "none";
        loadBack.btnNext.onClick.Invoke();
        Assert.StartsWith("Carregando", loadBack.txtLabel.text);
        Assert.Same(picture, loadBack.imgShow.sprite);
        // The empty field left the counter at 1, but the failed load still moved it to 2.
        Assert.Equal(2, loadBack.currentPage);
    }
}
