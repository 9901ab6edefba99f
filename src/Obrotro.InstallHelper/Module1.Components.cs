using aa;
using ATL;
using GalretiaHLib;
using GalretiaInstallHelpers;
using WelmeNex;
using d;
using std;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal unsafe partial class Module1
{
    internal static unsafe void SetViewHandle(
        CMsiDataReader* a,
        uint viewHandle)
    {
        if (*(int*)((nint)a + 8) != 0)
        {
            MsiCloseHandle((uint)(*(int*)((nint)a + 8)));
            *(int*)((nint)a + 8) = 0;
        }
        *(int*)((nint)a + 8) = (int)viewHandle;
    }

    internal static unsafe void ResetRecordHandles(
        CMsiDataReader* a)
    {
        if (*(int*)((nint)a + 8) != 0)
        {
            MsiCloseHandle((uint)(*(int*)((nint)a + 8)));
            *(int*)((nint)a + 8) = 0;
        }
        *(int*)((nint)a + 8) = 0;
        if (*(int*)((nint)a + 16) != 0)
        {
            MsiCloseHandle((uint)(*(int*)((nint)a + 16)));
            *(int*)((nint)a + 16) = 0;
        }
        *(int*)((nint)a + 16) = 0;
    }

    internal static unsafe int FetchViewRecord(
        CMsiDataReader* a,
        int* recordExists)
    {
        int result;
        int num;

        if ((byte)((*(int*)((nint)a + 8) != 0) ? 1 : 0) != 0)
        {
            *recordExists = 0;
            CMsiHandle* recordHandle = (CMsiHandle*)((nint)a + 12);
            if (*(int*)((nint)recordHandle + 4) != 0)
            {
                MsiCloseHandle((uint)(*(int*)((nint)recordHandle + 4)));
                *(int*)((nint)recordHandle + 4) = 0;
            }
            num = (int)MsiViewFetch(
                (uint)(*(int*)((nint)a + 8)),
                (uint*)((nint)recordHandle + 4));
            if (unchecked(num != 0))
            {
                result = ((unchecked(num == 259)) ? 1 : 0);
            }
            else
            {
                *recordExists = 1;
                result = 1;
            }
        }
        else
        {
            result = 0;
        }
        return result;
    }

    internal static unsafe int ApplyDatabaseTransform(
        CMsiDatabase* a,
        char* transformPath)
    {
        int num;
        int result;

        if ((byte)((*(int*)((nint)a + 8) != 0) ? 1 : 0) != 0)
        {
            if (unchecked(MsiDatabaseApplyTransformW((uint)(*(int*)((nint)a + 8))
                , transformPath,
                0) == 0u))
            {
                num = 1;
            }
            else
            {
                num = 0;
            }
            result = num;
        }
        else
        {
            result = 0;
        }
        return result;
    }

    internal static unsafe NativeHandle* GetPackageNameBuffer(
        CPackage* a)
    {
        return (NativeHandle*)((nint)a + checked((nint)(uint)sizeof(uint) * 3u));
    }

    internal static unsafe NativeHandle* GetPackagePathBuffer(
        CPackage* a)
    {
        return (NativeHandle*)((nint)a + checked((nint)(uint)sizeof(uint) * 4u));
    }

    internal static unsafe CVersion* GetPackageVersion(
        CPackage* a)
    {
        return (CVersion*)((nint)a + checked((nint)(uint)sizeof(uint) * 5u));
    }

    internal static unsafe NativeHandle* GetPackageTagBuffer(
        CPackage* a)
    {
        return (NativeHandle*)((nint)a + checked((nint)(uint)sizeof(uint) * 10u));
    }

    internal static unsafe NativeHandle* GetPackageCodeBuffer(
        CPackage* a)
    {
        return (NativeHandle*)((nint)a + checked((nint)(uint)sizeof(uint) * 11u));
    }

    internal static unsafe NativeHandle* GetPackageLabelBuffer(
        CPackage* a)
    {
        return (NativeHandle*)((nint)a + checked((nint)(uint)sizeof(uint) * 12u));
    }

    internal static unsafe CVersion* GetInstalledVersion(
        CInstalledClientPkg* a)
    {
        return (CVersion*)((nint)a + checked((nint)(uint)sizeof(uint) * 4u));
    }

    internal static unsafe CVersion* GetInstalledTargetVersion(
        CInstalledClientPkg* a)
    {
        return (CVersion*)((nint)a + checked((nint)(uint)sizeof(uint) * 9u));
    }

    internal static unsafe CVersion* GetInstalledLatestVersion(
        CInstalledClientPkg* a)
    {
        return (CVersion*)((nint)a + checked((nint)(uint)sizeof(uint) * 14u));
    }

    internal static unsafe int GetInstalledFlags(
        CInstalledClientPkg* a)
    {
        return *(int*)((nint)a + checked((nint)(uint)sizeof(uint) * 19u));
    }

    internal static unsafe void ThrowIfThreadJoinable(
        thread* a)
    {
        int num;

        if (unchecked(*(int*)((nint)a + unchecked(sizeof(uint))) == 0))
        {
            num = 0;
        }
        else
        {
            num = 1;
        }
        if ((byte)num != 0)
        {
            terminate();
        }
    }

    [return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsThreadJoinable(
        thread* a)
    {
        int num;

        if (unchecked(*(int*)((nint)a + unchecked(sizeof(uint))) == 0))
        {
            num = 0;
        }
        else
        {
            num = 1;
        }
        return (byte)num != 0;
    }

    internal static unsafe NativeHandle* GetComponentTitleBuffer(
        CComponent* a)
    {
        return (NativeHandle*)((nint)a + checked((nint)(uint)sizeof(uint)));
    }

    internal static unsafe NativeHandle* GetComponentKeyBuffer(
        CComponent* a)
    {
        return (NativeHandle*)((nint)a + checked((nint)(uint)sizeof(uint) * 2u));
    }

    internal static unsafe NativeHandle* GetComponentDirBuffer(
        CComponent* a)
    {
        return (NativeHandle*)((nint)a + checked((nint)(uint)sizeof(uint) * 3u));
    }

    internal static unsafe NativeHandle* GetComponentSourceBuffer(
        CComponent* a)
    {
        return (NativeHandle*)((nint)a + checked((nint)(uint)sizeof(uint) * 4u));
    }

    internal static unsafe CVersion* GetComponentVersion(
        CComponent* a)
    {
        return (CVersion*)((nint)a + checked((nint)(uint)sizeof(uint) * 5u));
    }

    internal static unsafe NativeHandle* GetComponentCommandBuffer(
        CComponent* a)
    {
        return (NativeHandle*)((nint)a + checked((nint)(uint)sizeof(uint) * 21u));
    }

    internal static unsafe NativeHandle* GetComponentStateBuffer(
        CComponent* a)
    {
        return (NativeHandle*)((nint)a + checked((nint)(uint)sizeof(uint) * 10u));
    }

    internal static unsafe NativeHandle* GetComponentStatusBuffer(
        CComponent* a)
    {
        return (NativeHandle*)((nint)a + checked((nint)(uint)sizeof(uint) * 11u));
    }

    internal static unsafe NativeHandle* GetComponentPathBuffer(
        CComponent* a)
    {
        return (NativeHandle*)((nint)a + checked((nint)(uint)sizeof(uint) * 12u));
    }

    internal static unsafe NativeHandle* GetComponentUrlBuffer(
        CComponent* a)
    {
        return (NativeHandle*)((nint)a + checked((nint)(uint)sizeof(uint) * 13u));
    }

    internal static unsafe NativeHandle* GetComponentArgsBuffer(
        CComponent* a)
    {
        return (NativeHandle*)((nint)a + checked((nint)(uint)sizeof(uint) * 14u));
    }

    internal static unsafe NativeHandle* GetComponentListBuffer(
        CComponent* a)
    {
        return (NativeHandle*)((nint)a + checked((nint)(uint)sizeof(uint) * 16u));
    }

    internal static unsafe NativeHandle* GetComponentMapBuffer(
        CComponent* a)
    {
        return (NativeHandle*)((nint)a + checked((nint)(uint)sizeof(uint) * 15u));
    }

    internal static unsafe int ReadComponentField72(
        CComponent* a)
    {
        return *(int*)((nint)a + checked((nint)(uint)sizeof(uint) * 18u));
    }

    internal static unsafe int ReadComponentField68(
        CComponent* a)
    {
        return *(int*)((nint)a + checked((nint)(uint)sizeof(uint) * 17u));
    }

    internal static unsafe NativeHandle* GetComponentRecordsBuffer(
        CComponent* a)
    {
        return (NativeHandle*)((nint)a + checked((nint)(uint)sizeof(uint) * 19u));
    }

    internal static unsafe NativeHandle* GetComponentSetBuffer(
        CComponent* a)
    {
        return (NativeHandle*)((nint)a + checked((nint)(uint)sizeof(uint) * 20u));
    }

    internal static unsafe NativeHandle* GetComponentRegBuffer(
        CComponent* a)
    {
        return (NativeHandle*)((nint)a + checked((nint)(uint)sizeof(uint) * 22u));
    }

    internal static unsafe NativeHandle* GetComponentOptionsBuffer(
        CComponent* a)
    {
        return (NativeHandle*)((nint)a + checked((nint)(uint)sizeof(uint) * 23u));
    }

    internal static unsafe NativeHandle* GetComponentExtraBuffer(
        CComponent* a)
    {
        return (NativeHandle*)((nint)a + checked((nint)(uint)sizeof(uint) * 24u));
    }

    internal static unsafe int HasAnyNonZeroSlot(
        CComponent* a)
    {
        int num;

        if (unchecked(*(int*)((nint)a + checked((nint)(uint)sizeof(uint) * 26u)) != 0u
                        || *(int*)((nint)a + checked((nint)(uint)sizeof(uint) * 27u)) != 0u
                        || *(int*)((nint)a + checked((nint)(uint)sizeof(uint) * 28u)) != 0u
                        || *(int*)((nint)a + checked((nint)(uint)sizeof(uint) * 29u)) != 0u))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        return num;
    }

    internal static unsafe int CompareComponentVersion(
        CComponent* a)
    {
        int n4 = 0;
        int result = 0;

        do
        {
            if (*(int*)((nint)a + 104 + n4 * 4) < *(int*)((nint)a + 24 + n4 * 4))
            {
                result = -1 - n4;
                break;
            }
            if (*(int*)((nint)a + 104 + n4 * 4) > *(int*)((nint)a + 24 + n4 * 4))
            {
                result = n4 + 1;
                break;
            }
            ++n4;
        }
        while (n4 < 4);
        int n;
        if (result >= 0)
        {
            n = 1;
        }
        else
        {
            n = 0;
        }
        return n;
    }

    internal static unsafe CVersion* GetComponentInstalledVersion(
        CComponent* a)
    {
        return (CVersion*)((nint)a + checked((nint)(uint)sizeof(uint) * 25u));
    }

    internal static unsafe CVersion* GetComponentTargetVersion(
        CComponent* a)
    {
        return (CVersion*)((nint)a + checked((nint)(uint)sizeof(uint) * 35u));
    }

    internal static unsafe CVersion* GetComponentPreviousVersion(
        CComponent* a)
    {
        return (CVersion*)((nint)a + checked((nint)(uint)sizeof(uint) * 30u));
    }

    internal static unsafe int GetComponentSelected(
        CComponent* a)
    {
        return *(int*)((nint)a + checked((nint)(uint)sizeof(uint) * 41u));
    }

    internal static unsafe uint GetComponentInstallResult(
        CComponent* a)
    {
        return (uint)(*(int*)((nint)a + checked((nint)(uint)sizeof(uint) * 42u)));
    }

    internal static unsafe void SetComponentInstallResult(
        CComponent* a,
        uint installResult)
    {
        *(int*)((nint)a + checked((nint)(uint)sizeof(uint) * 42u)) = (int)installResult;
    }

    internal static unsafe uint GetComponentDebugInstallResult(
        CComponent* a)
    {
        return (uint)(*(int*)((nint)a + checked((nint)(uint)sizeof(uint) * 43u)));
    }

    internal static unsafe void SetComponentSelected(
        CComponent* a,
        int selected)
    {
        *(int*)((nint)a + checked((nint)(uint)sizeof(uint) * 41u)) = selected;
    }

    internal static unsafe void SetComponentDebugInstallResult(
        CComponent* a,
        uint debugInstallResult)
    {
        *(int*)((nint)a + checked((nint)(uint)sizeof(uint) * 43u)) = (int)debugInstallResult;
    }

    internal static unsafe void SetComponentType(
        CComponent* a,
        CComponent.Type A_0)
    {
        *(int*)((nint)a + checked((nint)(uint)sizeof(uint) * 46u)) = (int)A_0;
    }

    internal static unsafe void SetComponentField72(
        CComponent* a,
        int A_0)
    {
        *(int*)((nint)a + checked((nint)(uint)sizeof(uint) * 18u)) = A_0;
    }

    internal static unsafe void SetComponentField68(
        CComponent* a,
        int A_0)
    {
        *(int*)((nint)a + checked((nint)(uint)sizeof(uint) * 17u)) = A_0;
    }

    internal static unsafe int IsComponentInstallSuccessful(
        CComponent* a)
    {
        int result;

        if (unchecked(*(int*)((nint)a + checked((nint)(uint)sizeof(uint) * 44u)) != 0))
        {
            result = 0;
        }
        else
        {
            result = ((unchecked(*(int*)((nint)a + checked((nint)(uint)sizeof(uint) * 42u)) == 0)
                            || unchecked(*(int*)((nint)a + checked((nint)(uint)sizeof(uint) * 42u)) == 3010)) ? 1 : 0);
        }
        return result;
    }

    internal static unsafe int IsRebootRequired(
        CComponent* a)
    {
        return ((unchecked(*(int*)((nint)a + checked((nint)(uint)sizeof(uint) * 42u)) == 3010)) ? 1 : 0);
    }

    internal static unsafe int GetComponentSkipped(
        CComponent* a)
    {
        return *(int*)((nint)a + checked((nint)(uint)sizeof(uint) * 44u));
    }

    internal static unsafe void SetComponentSkipped(
        CComponent* a,
        int installSkipped)
    {
        *(int*)((nint)a + checked((nint)(uint)sizeof(uint) * 44u)) = installSkipped;
    }

    internal static unsafe CComponent.Type GetComponentType(
        CComponent* a)
    {
        return (CComponent.Type)(*(int*)((nint)a + checked((nint)(uint)sizeof(uint) * 46u)));
    }

    [return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsComponentIgnoringResult(
        CComponent* a)
    {
        return *(byte*)((nint)a + checked((nint)(uint)sizeof(uint) * 45u)) != 0;
    }

    internal static unsafe void SetComponentIgnoreResult(
        CComponent* a,
        [MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool ignoreInstallResult)
    {
        *(bool*)((nint)a + checked((nint)(uint)sizeof(uint) * 45u)) = ignoreInstallResult;
    }

    internal static unsafe thread* InitThreadWithArgs(
        thread* a,
        ame* _Fx,
        CComponent** b,
        char** c,
        char** e,
        char** h,
        int* j)
    {
        leg(a, _Fx, b, c, e, h, j);
        return a;
    }

    internal static unsafe AgzHandle* ResetAgzHandle(
        AgzHandle* a,
        int @null)
    {
        *(int*)a = 0;
        return a;
    }

    internal static unsafe void ReleaseSbBuffer(
        SbVector* a)
    {
        ClearSbVector(a);
    }

    internal static unsafe SbVector* InitSbBuffer(
        SbVector* a)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        return a;
    }

    internal static unsafe void ReleaseScBuffer(
        ScVector* a)
    {
        ClearScVector(a);
    }

    internal static unsafe ScVector* InitScBuffer(
        ScVector* a)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        return a;
    }

    [return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsSeEmpty(
        ContextHandleB* a,
        int @null)
    {
        return (byte)(((*(int*)a == 0) ? 1 : 0)) != 0;
    }

    internal static unsafe ContextHandleB* InitSe(
        ContextHandleB* a,
        int @null)
    {
        *(int*)a = 0;
        return a;
    }

    [return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool StringsEqual(
        NativeHandle* str1,
        char* psz2)
    {
        return (byte)((suo(str1, psz2) == 0) ? 1 : 0) != 0;
    }

    internal static unsafe char** ForwardCharPtrPtr(
        char** _Arg)
    {
        return _Arg;
    }

    internal static unsafe int* ForwardIntPtr(
        int* _Arg)
    {
        return _Arg;
    }

    internal static unsafe ame* ForwardAmePtr(
        ame* _Arg)
    {
        return _Arg;
    }

    internal static unsafe CComponent** ForwardComponentPtrPtr(
        CComponent** _Arg)
    {
        return _Arg;
    }

    internal static unsafe int* ForwardIntPtrRef(
        int* _Arg)
    {
        return _Arg;
    }

    internal static unsafe uu* InitUuZero(
        uu* a,
        _Zero_then_variadic_args_t _0)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        return a;
    }

    internal static unsafe uw* InitUwZero(
        uw* a,
        _Zero_then_variadic_args_t _0)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        return a;
    }

    internal static unsafe uv* CastSbToUv(
        SbVector* a)
    {
        return (uv*)a;
    }

    internal static unsafe void ClearSbVector(
        SbVector* a)
    {
        if (*(int*)a != 0)
        {
            ContextHandleC* b;
            ContextHandleC* c;
            ContextHandleC* d;
            uint e;
            uint n;

            d = (ContextHandleC*)(*(int*)((nint)a + 4));
            b = (ContextHandleC*)(*(int*)a);
            if ((b != d))
            {
                do
                {
                    lgk(b, 0u);
                    b = (ContextHandleC*)((nint)b + 4);
                } while ((b != d));
            }
            e = ((uint)(*(int*)((nint)a + 8) - *(int*)a) >> 2 << 2);
            c = (ContextHandleC*)(*(int*)a);
            if (e >= 4096u)
            {
                e += 35u;
                n = ((uint)*(int*)((nint)c - 4));
                if (((nuint)((nint)c - (int)n - 4) <= (nuint)31))
                {
                    c = (ContextHandleC*)n;
                }
                else
                {
                    _invoke_watson(0, 0, 0, 0u, 0u);
                }
            }
            delete(c, e);
            *(int*)a = 0;
            *(int*)((nint)a + 4) = 0;
            *(int*)((nint)a + 8) = 0;
        }
    }

    internal static unsafe ux* CastScToUx(
        ScVector* a)
    {
        return (ux*)a;
    }

    internal static unsafe void ClearScVector(
        ScVector* a)
    {
        if (*(int*)a != 0)
        {
            ContextHandleD* b;
            ContextHandleD* c;
            ContextHandleD* d;
            uint e;
            uint n;

            d = (ContextHandleD*)(*(int*)((nint)a + 4));
            b = (ContextHandleD*)(*(int*)a);
            if ((b != d))
            {
                do
                {
                    lgl(b, 0u);
                    b = (ContextHandleD*)((nint)b + 4);
                } while ((b != d));
            }
            e = ((uint)(*(int*)((nint)a + 8) - *(int*)a) >> 2 << 2);
            c = (ContextHandleD*)(*(int*)a);
            if (e >= 4096u)
            {
                e += 35u;
                n = ((uint)*(int*)((nint)c - 4));
                if (((nuint)((nint)c - (int)n - 4) <= (nuint)31))
                {
                    c = (ContextHandleD*)n;
                }
                else
                {
                    _invoke_watson(0, 0, 0, 0u, 0u);
                }
            }
            delete(c, e);
            *(int*)a = 0;
            *(int*)((nint)a + 4) = 0;
            *(int*)((nint)a + 8) = 0;
        }
    }

    internal static unsafe amf* MoveAssignAmf(
        amf* a,
        amf* _Right)
    {
        amg* b;

        b = (amg*)(*(int*)_Right);
        *(int*)_Right = 0;
        *(int*)a = (int)b;
        return a;
    }

    internal static unsafe void DestroyRangeSf(
        ContextHandleC* _First,
        ContextHandleC* _Last,
        uv* _Al)
    {
        if (((_First != _Last)))
        {
            do
            {
                lgk(_First, 0u);
                _First = (ContextHandleC*)((nint)_First + 4);
            } while (((_First != _Last)));
        }
    }

    internal static unsafe void DestroyRangeSg(
        ContextHandleD* _First,
        ContextHandleD* _Last,
        ux* _Al)
    {
        if (((_First != _Last)))
        {
            do
            {
                lgl(_First, 0u);
                _First = (ContextHandleD*)((nint)_First + 4);
            } while (((_First != _Last)));
        }
    }

    internal static unsafe amg* ReleaseAmfPointer(
        amf* a)
    {
        int b;

        b = *(int*)a;
        *(int*)a = 0;
        return (amg*)b;
    }

    internal static unsafe amg* GetAmfPointer(
        amf* a)
    {
        return (amg*)(*(int*)a);
    }

    internal static unsafe void DeleteAmfBuffer(
        amf* a)
    {
        if (*(int*)a != 0)
        {
            delete((void*)(*(int*)a), 24u);
        }
    }

    internal static unsafe CPackage* GetCDataPackage(
        ContextHandleB.CData* a)
    {
        return (CPackage*)(*(int*)((nint)a + 4));
    }

    internal static unsafe uv* CastUuToUv(
        uu* a)
    {
        return (uv*)a;
    }

    internal static unsafe wg* InitWgZero(
        wg* a)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        return a;
    }

    internal static unsafe ux* CastUwToUx(
        uw* a)
    {
        return (ux*)a;
    }

    internal static unsafe wh* InitWhZero(
        wh* a)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        return a;
    }

    internal static unsafe void DeallocateUvBuffer(
        uv* a,
        ContextHandleC* _Ptr,
        uint _Count)
    {
        uint numB;
        uint i;
        void* p;

        numB = _Count << 2;
        p = (void*)_Ptr;
        if (numB >= 4096u)
        {
            numB += 35u;
            i = ((uint)*(int*)((nint)_Ptr - 4));
            if (((nuint)((nint)_Ptr - (int)i - 4) <= (nuint)31))
            {
                p = (void*)i;
            }
            else
            {
                _invoke_watson(0, 0, 0, 0u, 0u);
            }
        }
        delete(p, numB);
    }

    internal static unsafe uv* IdentityUv(
        uv* a)
    {
        return a;
    }

    internal static unsafe void DeallocateUxBuffer(
        ux* a,
        ContextHandleD* _Ptr,
        uint _Count)
    {
        uint numB;
        uint i;
        void* p;

        numB = _Count << 2;
        p = (void*)_Ptr;
        if (numB >= 4096u)
        {
            numB += 35u;
            i = ((uint)*(int*)((nint)_Ptr - 4));
            if (((nuint)((nint)_Ptr - (int)i - 4) <= (nuint)31))
            {
                p = (void*)i;
            }
            else
            {
                _invoke_watson(0, 0, 0, 0u, 0u);
            }
        }
        delete(p, numB);
    }

    internal static unsafe ux* IdentityUx(
        ux* a)
    {
        return a;
    }

    internal static unsafe amg* InitAmgExact(
        amg* a,
        ame* _This_arg,
        CComponent** b,
        char** c,
        char** e,
        char** h,
        int* j)
    {
        _Exact_args_t _12;

        lgm(a, _12, _This_arg, b, c, e, h, j);
        return a;
    }

    internal static unsafe amf* AssignAmfPointer(
        amf* a,
        amg* _Ptr)
    {
        *(int*)a = (int)_Ptr;
        return a;
    }

    internal static unsafe amh* IdentityAmh(
        amh* _Arg)
    {
        return _Arg;
    }

    internal static unsafe ami* InitAmiOne(
        ami* a,
        _One_then_variadic_args_t _0,
        amh* _Val1,
        amg** b)
    {
        *(int*)a = *(int*)b;
        return a;
    }

    internal static unsafe ame* GetTupleAmeAt20(
        amg* _Tuple)
    {
        return (ame*)((nint)_Tuple + 20);
    }

    internal static unsafe ame* IdentityAme(
        ame* _Arg)
    {
        return _Arg;
    }

    internal static unsafe CComponent** GetTupleComponentAt16(
        amg* _Tuple)
    {
        return (CComponent**)((nint)_Tuple + 16);
    }

    internal static unsafe CComponent** IdentityComponentPtr(
        CComponent** _Arg)
    {
        return _Arg;
    }

    internal static unsafe char** GetTupleCharAt12(
        amg* _Tuple)
    {
        return (char**)((nint)_Tuple + 12);
    }

    internal static unsafe char** IdentityCharPtr(
        char** _Arg)
    {
        return _Arg;
    }

    internal static unsafe char** GetTupleCharAt8(
        amg* _Tuple)
    {
        return (char**)((nint)_Tuple + 8);
    }

    internal static unsafe char** GetTupleCharAt4(
        amg* _Tuple)
    {
        return (char**)((nint)_Tuple + 4);
    }

    internal static unsafe int* GetTupleIntAt0(
        amg* _Tuple)
    {
        return (int*)_Tuple;
    }

    internal static unsafe ContextHandleC* IdentitySf(
        ContextHandleC* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void DestroySfElement(
        uv* _0,
        ContextHandleC* _Ptr)
    {
        lgk(_Ptr, 0u);
    }

    internal static unsafe ContextHandleD* IdentitySg(
        ContextHandleD* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void DestroySgElement(
        ux* _0,
        ContextHandleD* _Ptr)
    {
        lgl(_Ptr, 0u);
    }

    internal static unsafe amg* ExchangeAmgPointer(
        amg** _Val,
        void** _New_val)
    {
        int _New_vala;
        amg* result;

        _New_vala = *(int*)_New_val;
        result = (amg*)(*(int*)_Val);
        *(int*)_Val = _New_vala;
        return result;
    }

    internal static unsafe amh* CastAmiToAmh(
        ami* a)
    {
        return (amh*)a;
    }

    internal static unsafe amh* CastAmfToAmh(
        amf* a)
    {
        return (amh*)a;
    }

    internal static unsafe void DeallocateAmhNode(
        amh* a,
        amg* _Ptr)
    {
        delete((void*)_Ptr, 24u);
    }

    internal static unsafe ami* InitAmiZero(
        ami* a,
        _Zero_then_variadic_args_t _0,
        amg** b)
    {
        *(int*)a = *(int*)b;
        return a;
    }

    internal static unsafe amg** IdentityAmgPtrPtr(
        amg** _Arg)
    {
        return _Arg;
    }

    internal static unsafe amj* InitAmjExact(
        amj* a,
        _Exact_args_t _0,
        CComponent** _This_arg,
        char** b,
        char** c,
        char** e,
        int* h)
    {
        _Exact_args_t _10;

        InitAmqFromInt((amq*)a, _10, h);
        *(int*)((nint)a + 4) = *(int*)e;
        *(int*)((nint)a + 8) = *(int*)c;
        *(int*)((nint)a + 12) = *(int*)b;
        *(int*)((nint)a + 16) = *(int*)_This_arg;
        return a;
    }

    internal static unsafe amg** IdentityAmgPtrRef(
        amg** _Arg)
    {
        return _Arg;
    }

    internal static unsafe aml* InitAmlExact(
        aml* a,
        _Exact_args_t _0,
        char** _This_arg,
        char** b,
        char** c,
        int* e)
    {
        *(int*)a = *e;
        *(int*)((nint)a + 4) = *(int*)c;
        *(int*)((nint)a + 8) = *(int*)b;
        *(int*)((nint)a + 12) = *(int*)_This_arg;
        return a;
    }

    internal static unsafe amm* InitAmmFromComponent(
        amm* a,
        CComponent** _Arg)
    {
        *(int*)a = *(int*)_Arg;
        return a;
    }

    internal static unsafe amn* InitAmnExact(
        amn* a,
        _Exact_args_t _0,
        char** _This_arg,
        char** b,
        int* c)
    {
        *(int*)a = *c;
        *(int*)((nint)a + 4) = *(int*)b;
        *(int*)((nint)a + 8) = *(int*)_This_arg;
        return a;
    }

    internal static unsafe FormatRef* InitAmoFromChar(
        FormatRef* a,
        char** _Arg)
    {
        *(int*)a = *(int*)_Arg;
        return a;
    }

    internal static unsafe amp* InitAmpExact(
        amp* a,
        _Exact_args_t _0,
        char** _This_arg,
        int* b)
    {
        *(int*)a = *b;
        *(int*)((nint)a + 4) = *(int*)_This_arg;
        return a;
    }

    internal static unsafe amq* InitAmqFromInt(
        amq* a,
        _Exact_args_t _0,
        int* _This_arg)
    {
        *(int*)a = *_This_arg;
        return a;
    }

    internal static unsafe fe* ReturnFe(
        fe* a,
        _Exact_args_t _0)
    {
        return a;
    }

    internal static unsafe amr* InitAmrFromInt(
        amr* a,
        int* _Arg)
    {
        *(int*)a = *_Arg;
        return a;
    }

    internal static unsafe void* PlacementNew(
        uint _0,
        void* _Where,
        __clr_placement_new_t _2)
    {
        return _Where;
    }

    internal static unsafe void delete(
        void* _0,
        void* _1,
        __clr_placement_new_t _2)
    {
    }

    internal static unsafe void RegisterExitHandler()
    {
        _atexit_m((delegate*<void>)(&lil));
    }

    internal static unsafe void RunStaticShutdown()
    {
        jqh();
    }

    [return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CompareStringNoCase(
        CCompareHelpers.CStringLessNoCase* a,
        NativeHandle* string1,
        NativeHandle* string2)
    {
        return (byte)(((svi(string1, sui((AtlCharUnit*)string2)) < 0) ? 1 : 0)) != 0;
    }

    internal static unsafe aol* GetAolFromManager(
        CComponentManager* a)
    {
        return (aol*)((nint)a + checked((nint)(uint)sizeof(int) * 2u));
    }

    internal static unsafe int InitComponentManager(
        CComponentManager* a)
    {
        llo(a);
        llq(a);
        return 1;
    }

    internal static unsafe void SetPackagedFlag(
        CComponentManager* a,
        int bIsRTMEPachaged)
    {
        *(int*)((nint)a + 4) = bIsRTMEPachaged;
    }

    [return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool NotEqualAot(
        aot* _Left,
        aou* _Right)
    {
        return (byte)((((((*(int*)_Left == *(int*)_Right) ? 1 : 0)) == 0) ? 1 : 0)) != 0;
    }

    [return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool NotEqualApa(
        ListIterator* a,
        ListIterator* _Right)
    {
        return (byte)((((((*(int*)a == *(int*)_Right) ? 1 : 0)) == 0) ? 1 : 0)) != 0;
    }

    internal static unsafe AgzHandle* GetAgzFromApa(
        ListIterator* a)
    {
        return (AgzHandle*)(*(int*)a);
    }

    [return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EqualApb(
        apb* a,
        apb* _Right)
    {
        return (byte)(((*(int*)a == *(int*)_Right) ? 1 : 0)) != 0;
    }

    internal static unsafe OwnedBlock8Alt* GetAoqFromApb(
        apb* a)
    {
        return (OwnedBlock8Alt*)(*(int*)a + 16);
    }

    internal static unsafe apc* InitApcFromKey(
        ProxyBase24* a,
        apc* b,
        NativeHandle* _Keyval)
    {
        *(int*)b = (int)loj(a, _Keyval);
        return b;
    }

    internal static unsafe apc* CopyApc(
        ProxyBase24* a,
        apc* b)
    {
        *(int*)b = *(int*)a;
        return b;
    }

    internal static unsafe OwnedBlock8* GetAooFromAob(
        aob* a)
    {
        return (OwnedBlock8*)(*(int*)a + 16);
    }

    [return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool NotEqualApd(
        apd* a,
        apd* _Right)
    {
        return (byte)((((((*(int*)a == *(int*)_Right) ? 1 : 0)) == 0) ? 1 : 0)) != 0;
    }

    [return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EqualApd(
        apd* a,
        apd* _Right)
    {
        return (byte)(((*(int*)a == *(int*)_Right) ? 1 : 0)) != 0;
    }

    internal static unsafe OwnedBlock8* GetAooFromApd(
        apd* a)
    {
        return (OwnedBlock8*)(*(int*)a + 16);
    }

    internal static unsafe aob* InitAobFromKey(
        ProxyBase24Alt* a,
        aob* b,
        NativeHandle* _Keyval)
    {
        *(int*)b = (int)lol(a, _Keyval);
        return b;
    }

    internal static unsafe void ClearAorTree(
        ProxyBase24Alt* a)
    {
        Element24Alt* b;

        b = (Element24Alt*)(*(int*)a);
        lom((VectorHeaderAlt*)a, (Allocator24Alt*)a, *(int*)((nint)b + 4));
        *(int*)((nint)b + 4) = (int)b;
        *(int*)b = (int)b;
        *(int*)((nint)b + 8) = (int)b;
        *(int*)((nint)a + 4) = 0;
    }

    internal static unsafe uint GetAorSize(
        ProxyBase24Alt* a)
    {
        return (uint)(*(int*)((nint)a + 4));
    }

    internal static unsafe apd* CopyApdHandle(
        ProxyBase24Alt* a,
        apd* b)
    {
        *(int*)b = *(int*)a;
        return b;
    }

    internal static unsafe aob* CopyAobHandle(
        ProxyBase24Alt* a,
        aob* b)
    {
        *(int*)b = *(int*)a;
        return b;
    }

    [SecuritySafeCritical]
    internal static unsafe InstallerInitilizationData GetInstallerInitData(
        GcHandleHolder* a)
    {
        nint pointerValue;
        GCHandle handleWrapperTarget;

        pointerValue = new IntPtr(*(int*)a);
        handleWrapperTarget = (GCHandle)pointerValue;
        return (InstallerInitilizationData)handleWrapperTarget.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe DataContextWrapper GetDataContextWrapper(
        NativeBlock* a)
    {
        nint pointerValue;
        GCHandle handleWrapperTarget;

        pointerValue = new IntPtr(*(int*)a);
        handleWrapperTarget = (GCHandle)pointerValue;
        return (DataContextWrapper)handleWrapperTarget.Target;
    }

    internal static unsafe ListIterator* GetNuSecondApa(
        IndexedVector* a,
        ListIterator* b)
    {
        *(int*)b = *(int*)((nint)a + 4);
        return b;
    }

    internal static unsafe ape* GetNuSecondApe(
        IndexedVector* a,
        ape* b)
    {
        *(int*)b = *(int*)((nint)a + 4);
        return b;
    }

    internal static unsafe ListIterator* GetNuFirstApa(
        IndexedVector* a,
        ListIterator* b)
    {
        *(int*)b = *(int*)a;
        return b;
    }

    internal static unsafe ape* GetNuFirstApe(
        IndexedVector* a,
        ape* b)
    {
        *(int*)b = *(int*)a;
        return b;
    }

    internal static unsafe void ClearNuRange(
        IndexedVector* a)
    {
        AgzHandle* b;
        AgzHandle* c;

        if (*(int*)a != *(int*)((nint)a + 4))
        {
            c = (AgzHandle*)(*(int*)((nint)a + 4));
            b = (AgzHandle*)(*(int*)a);
            if ((b != c))
            {
                do
                {
                    ltk(b, 0u);
                    b = (AgzHandle*)((nint)b + 4);
                } while ((b != c));
            }
            *(int*)((nint)a + 4) = *(int*)a;
        }
    }

    internal static unsafe void SetNuValue(
        IndexedVector* a,
        AgzHandle* _Val)
    {
        los(a, _Val);
    }

    internal static unsafe void ClearNu(
        IndexedVector* a)
    {
        lpw(a);
    }

    internal static unsafe IndexedVector* InitNuZero(
        IndexedVector* a)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        return a;
    }

    [SpecialName]
    internal static unsafe aom* InitAomCopy(
        aom* a,
        aom* autoPointer)
    {
        *(int*)a = 0;
        lqa(a, autoPointer);
        return a;
    }

    internal static unsafe aom* InitAomNull(
        aom* a,
        int @null)
    {
        *(int*)a = 0;
        return a;
    }

    [return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool StringsEqualFlag(
        NativeHandle* str1,
        char* psz2)
    {
        int num;

        if (suo(str1, psz2) == 0)
        {
            num = 0;
        }
        else
        {
            num = 1;
        }
        return (byte)num != 0;
    }
}
