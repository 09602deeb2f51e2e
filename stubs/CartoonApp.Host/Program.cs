// Stand-in phone: starts the app and reads the user's finger from standard input, one command a line.
using System;
using CartoonApp.Host;

var phone = Phone.Start(PhoneSettings.FromEnvironment());
Console.WriteLine(Phone.Help);
Console.Write(phone.Do("screen"));
string command;
while (!phone.Closed && (command = Console.ReadLine()) != null && command.Trim() != "quit")
{
    Console.WriteLine("> " + command);
    Console.Write(phone.Do(command));
}
