// Drives, under Mono, what WPF and COM keep from running here, as the programs would: 009's main window steps without a
// window (the view-model, XmlParser, PropertyItem) and 020's event relay from the tree control.
using System;
using System.Collections.Generic;
using System.Linq;
using AnyCADPropertyMappingTool;
using AxIPJPROJECTTREELib;

static class Program
{
    // mapping <language> <format> [property=source;source ...] [save] [help]
    //   the main window's start (language, folder, formats, load), edits as its text boxes make them, Save, Help.
    // tree
    //   the events a tree control raises, relayed to the wrapper's handlers.
    static int Main(string[] args)
    {
        return args[0] == "mapping" ? Mapping(args.Skip(1).ToArray()) : Tree();
    }

    static int Mapping(string[] args)
    {
        new System.Windows.Application();
        MainWindowViewModel viewModel = new MainWindowViewModel();
        Console.WriteLine("language: " + RegistryOperation.GetCurrentLanguage());
        Console.WriteLine("folder: " + viewModel.FolderPath);
        viewModel.InitializeLanguage(args[0]);
        if (!viewModel.InitializeCADFormats(args[1]))
        {
            return 2;
        }
        Console.WriteLine("formats: " + string.Join(", ", viewModel.CADFormatItems.Select(i => i.CADFormat)));
        Console.WriteLine("file: " + viewModel.FileName);
        Console.WriteLine("loaded: " + XmlParser.Load(viewModel.FileName, viewModel.InitialProperties));
        viewModel.CopyProperties(true);
        foreach (string arg in args.Skip(2))
        {
            if (arg == "save")
            {
                Console.WriteLine("dirty: " + viewModel.IsDirty());
                Console.WriteLine("saved: " + XmlParser.Save(viewModel.FileName, viewModel.ModifiedProperties));
                viewModel.CopyProperties(false);
            }
            else if (arg == "help")
            {
                viewModel.InvokeHelp();
            }
            else
            {
                string[] edit = arg.Split(new char[] { '=' }, 2);
                PropertyItem item = viewModel.ModifiedProperties.First(p => p.InventorProperty == edit[0]);
                item.FillAnyCADProperty(edit[1].Split(';').Select(s => s.Trim()).Where(s => s.Length != 0).ToList());
            }
        }
        foreach (PropertyItem item in viewModel.ModifiedProperties)
        {
            Console.WriteLine("property: " + item.InventorProperty + " (" + item.InventorPropertyString + ") = " + item.AnyCADPropertyText);
        }
        return 0;
    }

    static int Tree()
    {
        AxIpjProjectTreeCtrl tree = new AxIpjProjectTreeCtrl();
        tree.OnOpenIncludedProject += (s, e) => { Console.WriteLine("open included project"); e.pVeto = true; };
        tree.OnIncludedProjectOpened += (s, e) => Console.WriteLine("included project opened");
        tree.MouseDownEvent += (s, e) => Console.WriteLine("mouse down " + e.iButton + " " + e.bShiftDown + " " + e.iX + "," + e.iY);
        tree.ClickEvent += (s, e) => Console.WriteLine("click from " + (s == tree ? "tree" : "other"));
        tree.DoubleClickEvent += (s, e) => Console.WriteLine("double click");
        try
        {
            Console.WriteLine(tree.HasButtons);
        }
        catch (Exception e)
        {
            Console.WriteLine(e.GetType().Name);
        }
        AxIpjProjectTreeCtrlEventMulticaster control = new AxIpjProjectTreeCtrlEventMulticaster(tree);
        bool veto = false;
        control.OnOpenIncludedProject(ref veto);
        Console.WriteLine("veto " + veto);
        control.OnIncludedProjectOpened();
        control.MouseDown(2, true, 10, 20);
        control.Click();
        control.DoubleClick();
        return 0;
    }
}
