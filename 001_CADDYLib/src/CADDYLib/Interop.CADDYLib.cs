namespace CADDYLib {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// These interfaces declare only the members this add-in uses. Each DispId and GUID must match
    /// the host's type library.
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
    }
}
namespace CADDYFRAMELib {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The values are bit flags meant to be ORed together. CMD_NOBREAK is zero, so it adds no bit
    /// to any combination.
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
    }
}
