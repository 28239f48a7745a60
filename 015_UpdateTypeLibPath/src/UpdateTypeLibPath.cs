/*
 * Finds a developer kit's header file through a per-user registry key and reads it whole. It then
 * finds the installed application's folder through a machine-wide key and writes the header back,
 * with every mention of the type library name replaced by its full, backslash-escaped path. Each
 * stage runs only when the one before gave a non-null result, and every failure is swallowed, so
 * the program always ends silently.
 */
using System;
using VBConversions = Microsoft.VisualBasic.CompilerServices.Conversions;
using VBOperators = Microsoft.VisualBasic.CompilerServices.Operators;

namespace UpdateTypeLibPath
{
    [Microsoft.VisualBasic.CompilerServices.StandardModule]
    internal static class UpdateTypeLibPath
    {
        [System.STAThreadAttribute()]
        public static void Main()
        {
            // This outer catch keeps any exception from escaping Main, so a failure at any step
            // ends the process with no message.
            try
            {
                Microsoft.Win32.RegistryKey regKey = null;
                string fn = null;
                try
                {
                    regKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\\\Autodesk\\\\Inventor Developer Tools\\\\5.0", true);
                    if (regKey != null)
                    {
                        // The header path comes from plain string concatenation, so the stored
                        // install path must already end with a separator.
                        fn = VBConversions.ToString(VBOperators.AddObject(regKey.GetValue("InstallPath"), "DeveloperTools\\Include\\InventorUtils.h"));
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    if (regKey != null)
                    {
                        regKey.Close();
                    }
                }
                if (fn != null)
                {
                    string str;
                    System.IO.StreamReader reader = null;
                    str = null;
                    try
                    {
                        reader = new System.IO.StreamReader(fn);
                        str = reader.ReadToEnd();
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        if (reader != null)
                        {
                            reader.Close();
                        }
                    }
                    // A missing or unreadable header leaves str null, and nothing else is touched.
                    if (str != null)
                    {
                        string tlbFN;
                        Microsoft.Win32.RegistryKey regKey2 = null;
                        tlbFN = null;
                        try
                        {
                            regKey2 = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\\\Autodesk\\\\Inventor\\\\RegistryVersion17.0", false);
                            // If the machine key is absent, regKey2 is null and this line throws.
                            // The catch leaves tlbFN null, so the header is never rewritten.
                            tlbFN = VBConversions.ToString(VBOperators.AddObject(regKey2.GetValue("InventorLocation"), "RxInventor.tlb"));
                            // Each backslash is doubled, so C:\App\RxInventor.tlb becomes
                            // C:\\App\\RxInventor.tlb, the escaped form a C-style string literal
                            // needs.
                            tlbFN = tlbFN.Replace("\\", "\\\\");
                        }
                        catch (Exception)
                        {
                        }
                        finally
                        {
                            if (regKey2 != null)
                            {
                                regKey2.Close();
                            }
                        }
                        if (tlbFN != null)
                        {
                            System.IO.StreamWriter writer = null;
                            try
                            {
                                // Opening the writer truncates the header, so from here its
                                // original text exists only in str.
                                writer = new System.IO.StreamWriter(fn);
                                writer.Write(str.Replace(tlbFN, "RxInventor.tlb").Replace("RxInventor.tlb", tlbFN));
                            }
                            catch (Exception)
                            {
                            }
                            finally
                            {
                                if (writer != null)
                                {
                                    writer.Close();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
