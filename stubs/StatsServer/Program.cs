// Replacement for the game's stats server (http://stats.example/TVGAME/UploadLogin.php), which
// can't be had here. It listens on 127.0.0.1 at the port given on the command line, prints each
// upload's fields on one line and answers ok. The game reaches it through http_proxy.
WebApplication app = WebApplication.Create();
app.MapPost("/TVGAME/UploadLogin.php", async (HttpRequest request) =>
{
    IFormCollection form = await request.ReadFormAsync();
    Console.WriteLine("upload: " + string.Join(" ", form.Select(field => field.Key + "=" + field.Value)));
    return "ok";
});
app.Run("http://127.0.0.1:" + args[0]);
