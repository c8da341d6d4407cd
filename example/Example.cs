/*
 * Prints an InstallContext's defaults, logs change notifications, and prints connection strings
 * built from command-line credentials.
 */
#:project ../src/EldeMex.csproj
using System;
using EldeMex;

var context = new InstallContext();
Console.WriteLine(context.HeaderVersion);
Console.WriteLine(context.InstallLocation);
context.PropertyChanged += (sender, e) => Console.WriteLine("Changed: " + e.PropertyName);

// At least three arguments are required; fewer throws IndexOutOfRangeException.
context.SqlServerName = args[0];
context.SqlUserName = args[1];
context.SqlPassword = args[2];
Console.WriteLine(context.BuildConnectionString());

context.SqlIntegratedAuthentication = true;
Console.WriteLine(context.BuildConnectionString());
