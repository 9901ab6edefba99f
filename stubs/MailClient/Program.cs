// Stands in for the desktop's opener (xdg-open, which .NET runs for a shell-executed link or document) and the
// programs it hands them to: the user's mail client for a mailto: link, the viewer of a report. It only records
// what it was handed, one line each, in <local app data>/MailClient/handed.log, and prints the line.
string record = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "MailClient", "handed.log");
Directory.CreateDirectory(Path.GetDirectoryName(record)!);
string line = string.Join(" ", args);
File.AppendAllText(record, line + Environment.NewLine);
Console.Error.WriteLine($"opened {line}");
return 0;
