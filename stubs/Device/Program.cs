// The Device: starts the app as the phone would and gives its screen, as text, to the commands
// read from standard input (see Screen.cs; "quit" closes the app). Its files and preferences stay
// in the data folder, so the next start finds them:
//   Device [--data FOLDER] [--reset]      (--reset: a fresh install, the data folder emptied first)
using Device;

var data = args.SkipWhile(x => x != "--data").Skip(1).FirstOrDefault() ?? Path.Combine(AppContext.BaseDirectory, "data");
if (args.Contains("--reset") && Directory.Exists(data))
    Directory.Delete(data, recursive: true);

using var phone = new Phone(data);
Console.WriteLine("Device: the app is starting (commands: screen, tap N, type N TEXT, swipe N, back, scan CODE, camera CODE, wait, quit)");
while (Console.ReadLine() is { } command && command.Trim() != "quit")
{
    Console.Write($"> {command}\n{phone.Do(command)}");
}
