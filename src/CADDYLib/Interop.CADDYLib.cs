/*
 * Declares the COM types through which an add-in works with the host: the application object, its
 * frame and UI managers, command pools, options and command flags. An add-in's Connect receives
 * the application object and reaches FrameManager and UIManager through it. It then passes its own
 * ICADdyCommandPool to AddCommandPool. TypeIdentifier marks each type for type equivalence, so
 * these local declarations match other copies by GUID, or by scope and name.
 */
namespace CADDYLib {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// ComImport interfaces default to dual, so early-bound calls use vtable slots in declaration
    /// order and members must not be reordered.
    /// </summary>
    [ComImport]
    [GuidAttribute("D330F3E0-0F91-11D4-AC6E-00105A4925FC")]
    [TypeIdentifierAttribute()]
    public interface ICADdy {
        
        string ExeDirectory {
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        CADDYFRAMELib.ICADdyFrameManager FrameManager {
            [DispId(6)]
            get;
        }
        
        CADDYUILib.ICADdyUIManager UIManager {
            [DispId(7)]
            get;
        }
    }
    
    [ComImport]
    [GuidAttribute("5B0E8C21-3F6A-4D2E-9C71-2A4F8E6D1B35")]
    [TypeIdentifierAttribute()]
    public interface ICADdyAddIn {
        
        /// <summary>
        /// Receives the host's application object, the entry to every other host service here.
        /// </summary>
        [DispId(1)]
        void Connect(ICADdy pCADdy);
    }
}
namespace CADDYUILib {
    using System.Runtime.InteropServices;
    
    [ComImport]
    [TypeIdentifierAttribute()]
    [GuidAttribute("232A3BF3-50C3-11D4-ACC0-00105A4925FC")]
    public interface ICADdyUIManager {
        
        [DispId(2)]
        void Error([MarshalAs(UnmanagedType.BStr)] string pcText);
        
        /// <summary>
        /// Without MarshalAs a string still marshals as BSTR, the default on COM interfaces, so
        /// Error and Information take text alike.
        /// </summary>
        [DispId(3)]
        void Information(string pcText);
    }
}
namespace CADDYFRAMELib {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Bit values combined with |; CMD_NOBREAK is 0, so OR-ing it adds nothing, e.g. CMD_NOBREAK |
    /// CMD_PUSH is 2.
    /// </summary>
    [TypeIdentifierAttribute("9c3bb403-114d-11d4-ac72-00105a4925fc", "CADDYFRAMELib.tagCMDFLAG")]
    public enum tagCMDFLAG {
        
        CMD_NOBREAK = 0,
        
        CMD_BREAK = 1,
        
        CMD_PUSH = 2,
        
        CMD_INACTIVE = 4,
        
        CMD_INVISIBLE = 8,
        
        CMD_ONLY_2D = 16,
        
        CMD_ONLY_3D = 32,
    }
    
    [ComImport]
    [TypeIdentifierAttribute()]
    [GuidAttribute("D330F3DE-0F91-11D4-AC6E-00105A4925FC")]
    public interface ICADdyFrameManager {
        
        [DispId(2)]
        void ExecuteCommand([MarshalAs(UnmanagedType.BStr)] string pcCommand);
        
        [DispId(19)]
        void SendCommand([In] [MarshalAs(UnmanagedType.BStr)] string pcCommand);
        
        [DispId(20)]
        void AddCommandPool(ICADdyCommandPool pPool);
        
        // the parameter text of the command that the host runs with this data
        [DispId(21)]
        string GetParameters(int data);
        
        [DispId(22)]
        void AddMessage(string pcPool, string pcName, string pcText);
        
        [DispId(23)]
        string GetMessage(string pcPool, string pcName);
        
        [DispId(24)]
        ICADdyOptions GetOptions(string pcPool, string pcName);
    }
    
    // The host runs ".pool.command parameters" through FindCommand, then Execute with its index.
    [ComImport]
    [TypeIdentifierAttribute()]
    [GuidAttribute("7C2D4E91-8B3A-4F5C-A1D6-3E9F0B2C4D57")]
    public interface ICADdyCommandPool {
        
        string Name {
            [DispId(1)]
            get;
        }
        
        [DispId(2)]
        int FindCommand(string pcCommand);
        
        /// <summary>
        /// The shown handlers return 0 on success or 1 after reporting a parameter error.
        /// </summary>
        [DispId(3)]
        int Execute(int cmd, int data);
    }
    
    [ComImport]
    [TypeIdentifierAttribute()]
    [GuidAttribute("9E4F6A13-2C5B-4D7E-B8F9-1A3C5E7D9B02")]
    public interface ICADdyOptions {
        
        /// <summary>
        /// Values travel as VARIANT, the default for object, so callers cast what GetValue returns.
        /// </summary>
        [DispId(1)]
        object GetValue(string pcName);
        
        [DispId(2)]
        void SetValue(string pcName, object value);
    }
}
