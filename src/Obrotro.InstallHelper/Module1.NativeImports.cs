// Native functions that Module1 calls: Win32 and C/C++ runtime functions, and the functions of the module's own
// native code. Declared here as the library they live in exports them.
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    [DllImport("kernel32.dll")]
    internal static extern int CreateDirectoryW(char* A_0, _SECURITY_ATTRIBUTES* A_1);
    [DllImport("kernel32.dll")]
    internal static extern void DeleteCriticalSection(_RTL_CRITICAL_SECTION* A_0);
    [DllImport("kernel32.dll")]
    internal static extern int FreeLibrary(HINSTANCE__* A_0);
    [DllImport("kernel32.dll")]
    internal static extern uint GetFileAttributesW(char* A_0);
    [DllImport("kernel32.dll")]
    internal static extern uint GetLastError();
    [DllImport("kernel32.dll")]
    internal static extern void* HeapAlloc(void* A_0, uint A_1, uint A_2);
    [DllImport("kernel32.dll")]
    internal static extern void HeapFree(void* A_0, uint A_1, void* A_2);
    [DllImport("kernel32.dll")]
    internal static extern uint HeapSize(void* A_0, uint A_1, void* A_2);
    [DllImport("kernel32.dll")]
    internal static extern int InitializeCriticalSectionEx(_RTL_CRITICAL_SECTION* A_0, uint A_1, uint A_2);
    [DllImport("kernel32.dll")]
    internal static extern void OutputDebugStringW(char* A_0);
    [DllImport("kernel32.dll")]
    internal static extern int WideCharToMultiByte(uint A_0, uint A_1, char* A_2, int A_3, void* A_4, int A_5, void* A_6, void* A_7);

    [DllImport("shlwapi.dll")]
    internal static extern int PathAppendW(char* A_0, char* A_1);
    [DllImport("shlwapi.dll")]
    internal static extern char* PathCombineW(char* A_0, char* A_1, char* A_2);
    [DllImport("shlwapi.dll")]
    internal static extern int PathFileExistsW(char* A_0);
    [DllImport("shlwapi.dll")]
    internal static extern int PathIsDirectoryW(char* A_0);
    [DllImport("shlwapi.dll")]
    internal static extern void PathRemoveExtensionW(char* A_0);
    [DllImport("shlwapi.dll")]
    internal static extern char* PathSkipRootW(char* A_0);
    [DllImport("shlwapi.dll")]
    internal static extern void PathStripPathW(char* A_0);
    /// <summary>
    /// Truncates A_0 in place. The original text after the root is lost.
    /// </summary>
    [DllImport("shlwapi.dll")]
    internal static extern int PathStripToRootW(char* A_0);

    [DllImport("msi.dll")]
    internal static extern void MsiCloseHandle(uint A_0);
    [DllImport("msi.dll")]
    internal static extern uint MsiDatabaseApplyTransformW(uint A_0, char* A_1, int A_2);
    /// <summary>
    /// At the end of the view this returns ERROR_NO_MORE_ITEMS instead of 0. Each record handle it
    /// yields must be closed with MsiCloseHandle.
    /// </summary>
    [DllImport("msi.dll")]
    internal static extern int MsiViewFetch(uint A_0, uint* A_1);

    [DllImport("oleaut32.dll")]
    internal static extern char* SysAllocStringByteLen(sbyte* A_0, uint A_1);
    [DllImport("oleaut32.dll")]
    internal static extern void SysFreeString(char* A_0);
    [DllImport("oleaut32.dll")]
    internal static extern uint SysStringByteLen(char* A_0);
    [DllImport("oleaut32.dll")]
    internal static extern int VariantCopy(tagVARIANT* A_0, tagVARIANT* A_1);
    [DllImport("oleaut32.dll")]
    internal static extern void VariantInit(tagVARIANT* A_0);

    [DllImport("mfc140u.dll")]
    internal static extern ATL.IAtlStringMgr* AfxGetStringManager();
    /// <summary>
    /// None of the Afx throw functions return to the caller. Code after a call to one of them is
    /// not reached.
    /// </summary>
    [DllImport("mfc140u.dll")]
    internal static extern void AfxThrowInvalidArgException();
    [DllImport("mfc140u.dll")]
    internal static extern void AfxThrowMemoryException();
    [DllImport("mfc140u.dll")]
    internal static extern void AfxThrowOleException(int A_0);

    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern int _dsign(double A_0);
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void _invoke_watson(void* A_0, void* A_1, void* A_2, uint A_3, uint A_4);
    /// <summary>
    /// Both overloads bind to one native export. Pass pointer values as nint where no typed pointer
    /// is at hand.
    /// </summary>
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void _invoke_watson(nint A_0, nint A_1, nint A_2, uint A_3, uint A_4);
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void free(void* A_0);
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void memmove(void* A_0, void* A_1, uint A_2);
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void terminate();
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern int wcsncpy_s(char* A_0, uint A_1, char* A_2, uint A_3);
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern int wcsnlen(char* A_0, uint A_1);

    [DllImport("msvcp140.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void __ExceptionPtrCopy(void* A_0, void* A_1);
    [DllImport("msvcp140.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void __ExceptionPtrDestroy(void* A_0);
    [DllImport("msvcp140.dll")]
    internal static extern sbyte* __std_search_1(void* A_0, void* A_1, void* A_2, uint A_3);
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "??3@YAXPAXI@Z")]
    internal static extern void @delete(void* A_0, uint A_1);
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "??2@YAPAXI@Z")]
    internal static extern void* @new(uint A_0);

    // the module's own native code (C++ compiled to machine code beside the managed code)
    [DllImport("WelmeNex.dll")]
    internal static extern void _atexit_m(delegate*<void> A_0);
    /// <summary>
    /// Does not return normally.
    /// </summary>
    [DllImport("WelmeNex.dll")]
    internal static extern void _com_issue_error(int A_0);
    [DllImport("WelmeNex.dll")]
    internal static extern void AdvanceReadPosition(std.StreamState* A_0, int A_1);
    [DllImport("WelmeNex.dll")]
    internal static extern int allocateAndCopy(int A_0);
    [DllImport("WelmeNex.dll")]
    internal static extern FragmentEntry* AppendBuffer(FragmentEntry* A_0, sbyte* A_1, uint A_2);
    [DllImport("WelmeNex.dll")]
    internal static extern void AssignAgzHandle(GalretiaHLib.AgzHandle* A_0, GalretiaHLib.AgzHandle* A_1);
    [DllImport("WelmeNex.dll")]
    internal static extern FragmentEntry* AssignChars(FragmentEntry* A_0, sbyte* A_1, uint A_2);
    [DllImport("WelmeNex.dll")]
    internal static extern void AssignResultFrom(std.FragmentEntry* A_0, std.FragmentEntry* A_1);
    [DllImport("WelmeNex.dll")]
    internal static extern void ClearAnalyticsFields(GalretiaAnalytics* A_0);
    [DllImport("WelmeNex.dll")]
    internal static extern int CompareStrings(ATL.NativeHandle* A_0, char* A_1);
    [DllImport("WelmeNex.dll")]
    internal static extern void ConstructRecordCopy(std.CompactStringStorage* A_0, std.CompactStringStorage* A_1);
    [DllImport("WelmeNex.dll")]
    internal static extern void ConstructVectorFromRange(std.NativeBuffer* A_0, uint A_1, std.CompactStringStorage** A_2, std.CompactStringStorage** A_3);
    [DllImport("WelmeNex.dll")]
    internal static extern std.CompactStringStorage* CopyConstructStorage(std.CompactStringStorage* A_0, std.CompactStringStorage* A_1);
    [DllImport("WelmeNex.dll")]
    internal static extern void CopyRecord(std.CompactStringStorage* A_0, std.CompactStringStorage* A_1);
    [DllImport("WelmeNex.dll")]
    internal static extern IGalretiaAnalytics* CreateAnalytics(configParams* A_0);
    [DllImport("WelmeNex.dll")]
    internal static extern int CreateNodeHead(std.NodeAllocator2* A_0);
    [DllImport("WelmeNex.dll")]
    internal static extern void DestroyGlobalObject();
    [DllImport("WelmeNex.dll")]
    internal static extern void DestroyNodeValue(ATL.NativeHandle* A_0);
    [DllImport("WelmeNex.dll")]
    internal static extern void DestroyOwnedBlock8(std.OwnedBlock8* A_0);
    [DllImport("WelmeNex.dll")]
    internal static extern void DestroyOwnedBlock8Alt(std.OwnedBlock8Alt* A_0);
    [DllImport("WelmeNex.dll")]
    internal static extern void DestroyStore(Store* A_0);
    [DllImport("WelmeNex.dll")]
    internal static extern std.CompactStringStorage* EmplaceReallocate(std.NativeBuffer* A_0, std.CompactStringStorage* A_1, std.CompactStringStorage* A_2);
    [DllImport("WelmeNex.dll")]
    internal static extern void ExitHandlerA();
    [DllImport("WelmeNex.dll")]
    internal static extern void ExitHandlerB();
    [DllImport("WelmeNex.dll")]
    internal static extern void ExitHandlerC();
    [DllImport("WelmeNex.dll")]
    internal static extern void ExitHandlerD();
    [DllImport("WelmeNex.dll")]
    internal static extern void ExitHandlerE();
    [DllImport("WelmeNex.dll")]
    internal static extern void ExitHandlerF();
    [DllImport("WelmeNex.dll")]
    internal static extern void ExitHandlerG();
    [DllImport("WelmeNex.dll")]
    internal static extern void FreeAnalyticsFields(GalretiaAnalytics* A_0);
    [DllImport("WelmeNex.dll")]
    internal static extern void FreeListChain(std.AllocBlock* A_0, std.NodeBlock2* A_1);
    [DllImport("WelmeNex.dll")]
    internal static extern char* GetCharBuffer(ATL.AtlCharUnit* A_0, int A_1);
    [DllImport("WelmeNex.dll")]
    internal static extern int GetCharCount(ATL.AtlCharUnit* A_0);
    [DllImport("WelmeNex.dll")]
    internal static extern char* GetCharData(ATL.AtlCharUnit* A_0);
    [DllImport("WelmeNex.dll")]
    internal static extern sbyte* GetReadBase(std.StreamState* A_0);
    [DllImport("WelmeNex.dll")]
    internal static extern sbyte* GetReadEnd(std.StreamState* A_0);
    [DllImport("WelmeNex.dll")]
    internal static extern sbyte* GetReadPosition(std.StreamState* A_0);
    [DllImport("WelmeNex.dll")]
    internal static extern sbyte* GetWriteEnd(std.StreamState* A_0);
    [DllImport("WelmeNex.dll")]
    internal static extern sbyte* GetWritePointer(std.StreamState* A_0);
    [DllImport("WelmeNex.dll")]
    internal static extern void InsertListAfter(std.AllocTraits* A_0, std.NodeBlock2* A_1, ATL.NativeHandle* A_2);
    [DllImport("WelmeNex.dll")]
    internal static extern void InsertListBefore(std.AllocTraits* A_0, std.NodeBlock2* A_1, ATL.NativeHandle* A_2);
    [DllImport("WelmeNex.dll")]
    internal static extern void InsertTreeValue(std.TreeBase* A_0, std.NodeBlock* A_1, std.NodePointer* A_2);
    [DllImport("WelmeNex.dll")]
    internal static extern bool IsWindowsVersionOrGreater(int A_0, int A_1, int A_2);
    [DllImport("WelmeNex.dll")]
    internal static extern void jhe();
    [DllImport("WelmeNex.dll")]
    internal static extern void jqh();
    [DllImport("WelmeNex.dll")]
    internal static extern CompactStringStorage* kqt(CompactStringStorage* A_0, char* A_1, uint A_2);
    [DllImport("WelmeNex.dll")]
    internal static extern void leg(thread* A_0, ame* A_1, CComponent** A_2, char** A_3, char** A_4, char** A_5, int* A_6);
    [DllImport("WelmeNex.dll")]
    internal static extern void lgk(ContextHandleC* A_0, uint A_1);
    [DllImport("WelmeNex.dll")]
    internal static extern void lgl(ContextHandleD* A_0, uint A_1);
    [DllImport("WelmeNex.dll")]
    internal static extern void lgm(amg* A_0, _Exact_args_t A_1, ame* A_2, CComponent** A_3, char** A_4, char** A_5, char** A_6, int* A_7);
    [DllImport("WelmeNex.dll")]
    internal static extern void lil();
    [DllImport("WelmeNex.dll")]
    internal static extern void llo(CComponentManager* A_0);
    [DllImport("WelmeNex.dll")]
    internal static extern void llq(CComponentManager* A_0);
    [DllImport("WelmeNex.dll")]
    internal static extern int loj(ProxyBase24* A_0, NativeHandle* A_1);
    [DllImport("WelmeNex.dll")]
    internal static extern int lol(ProxyBase24Alt* A_0, NativeHandle* A_1);
    [DllImport("WelmeNex.dll")]
    internal static extern void lom(std.VectorHeaderAlt* A_0, std.Allocator24Alt* A_1, int A_2);
    [DllImport("WelmeNex.dll")]
    internal static extern void los(IndexedVector* A_0, AgzHandle* A_1);
    [DllImport("WelmeNex.dll")]
    internal static extern void lpw(IndexedVector* A_0);
    [DllImport("WelmeNex.dll")]
    internal static extern void lqa(aom* A_0, aom* A_1);
    [DllImport("WelmeNex.dll")]
    internal static extern void ltk(AgzHandle* A_0, uint A_1);
    [DllImport("WelmeNex.dll")]
    internal static extern void pee();
    [DllImport("WelmeNex.dll")]
    internal static extern void pho();
    [DllImport("WelmeNex.dll")]
    internal static extern void pla();
    [DllImport("WelmeNex.dll")]
    internal static extern void por();
    [DllImport("WelmeNex.dll")]
    internal static extern void psb();
    [DllImport("WelmeNex.dll")]
    internal static extern void pvb(VectorStorage* A_0, uint A_1, OldClientsHandler._MSIDetail** A_2, OldClientsHandler._MSIDetail** A_3);
    /// <summary>
    /// This overload and the one below share one native export and differ only in the pointer type
    /// passed.
    /// </summary>
    [DllImport("WelmeNex.dll")]
    internal static extern void pvm(VectorStorage* A_0);
    [DllImport("WelmeNex.dll")]
    internal static extern void pvm(OldClientsHandler._MSIDetail* A_0);
    [DllImport("WelmeNex.dll")]
    internal static extern void pwm();
    [DllImport("WelmeNex.dll")]
    internal static extern void pyj();
    [DllImport("WelmeNex.dll")]
    internal static extern void qby(MoveVectorPairC* A_0);
    [DllImport("WelmeNex.dll")]
    internal static extern void qbz(MoveVectorPairD* A_0);
    [DllImport("WelmeNex.dll")]
    internal static extern FragmentEntry* qce(FragmentList* A_0, FragmentEntry* A_1, FragmentEntry* A_2);
    [DllImport("WelmeNex.dll")]
    internal static extern void qep();
    [DllImport("WelmeNex.dll")]
    internal static extern void qip();
    [DllImport("WelmeNex.dll")]
    internal static extern bool qkn(RebootManager* A_0);
    [DllImport("WelmeNex.dll")]
    internal static extern bool qkp(RebootManager* A_0);
    [DllImport("WelmeNex.dll")]
    internal static extern void qmi();
    [DllImport("WelmeNex.dll")]
    internal static extern void qpz();
    [DllImport("WelmeNex.dll")]
    internal static extern void qtj();
    [DllImport("WelmeNex.dll")]
    internal static extern void qwz();
    [DllImport("WelmeNex.dll")]
    internal static extern void ras();
    [DllImport("WelmeNex.dll")]
    internal static extern void rek();
    [DllImport("WelmeNex.dll")]
    internal static extern void ReleaseCharBuffer(ATL.AtlCharUnit* A_0, int A_1);
    [DllImport("WelmeNex.dll")]
    internal static extern void ReleaseNativeHandle(ATL.NativeHandle* A_0);
    [DllImport("WelmeNex.dll")]
    internal static extern void ResetNativeHandle(NativeHandle* A_0);
    [DllImport("WelmeNex.dll")]
    internal static extern void ResizeOrUseFixedBuffer(sbyte** A_0, int A_1, sbyte* A_2, int A_3);
    /// <summary>
    /// The three pointers are the start, the current position and the end of the read area. The
    /// position must lie between the other two.
    /// </summary>
    [DllImport("WelmeNex.dll")]
    internal static extern void SetReadArea(std.StreamState* A_0, void* A_1, void* A_2, void* A_3);
    [DllImport("WelmeNex.dll")]
    internal static extern void SetWriteArea(std.StreamState* A_0, void* A_1, void* A_2);
    [DllImport("WelmeNex.dll")]
    internal static extern char* sui(AtlCharUnit* A_0);
    [DllImport("WelmeNex.dll")]
    internal static extern int suo(NativeHandle* A_0, char* A_1);
    [DllImport("WelmeNex.dll")]
    internal static extern int svi(NativeHandle* A_0, char* A_1);
    [DllImport("WelmeNex.dll")]
    internal static extern int syi(ObrotroUtility.ProcessExecution* A_0, NativeBuffer* A_1, ProcessManager.WorkspaceProcessExitOptions* A_2);
    [DllImport("WelmeNex.dll")]
    internal static extern void tbs(FragmentEntry* A_0, FragmentEntry* A_1);
    [DllImport("WelmeNex.dll")]
    internal static extern char* tdy(char* A_0, char A_1);
    [DllImport("WelmeNex.dll")]
    internal static extern void ThrowBadArrayLength();
    [DllImport("WelmeNex.dll")]
    internal static extern void ThrowBadArrayNewLength();
    [DllImport("WelmeNex.dll")]
    internal static extern void ThrowLastWin32Error();
    [DllImport("WelmeNex.dll")]
    internal static extern void ThrowVectorTooLong();
    [DllImport("WelmeNex.dll")]
    internal static extern void TidyNativeBuffer(std.NativeBuffer* A_0);
}
