// Plays the host: a process with the suite (here its stand-in) loaded calls the library.
using System;
using DevExpress.XtraEditors;
using DevExpressFix;

Console.WriteLine("UseUIAutomation before: " + WindowsFormsSettings.UseUIAutomation);
bool result = DevExpressActivateUIAutomation.TryFixDevExpressUIA();
Console.WriteLine("TryFixDevExpressUIA returned: " + result);
Console.WriteLine("UseUIAutomation after: " + WindowsFormsSettings.UseUIAutomation);
