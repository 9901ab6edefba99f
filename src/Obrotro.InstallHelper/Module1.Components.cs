/*
 * Reads and writes fields of package, installed-package and component records at fixed 4-byte slot
 * offsets, drives Windows Installer view and record handles, and tears down small vector, tree and
 * owning-pointer structures. Each structure is addressed as raw memory with pointers held in
 * 32-bit ints, so every offset assumes 32-bit pointers. The MSI helpers share one object:
 * SetViewHandle puts a view at offset 8, FetchViewRecord reuses the record slot at offset 16 for
 * each row, and ResetRecordHandles closes both. Component status lives in slots 41 to 46, which
 * the success and reboot checks read back. The vector clear and deallocate helpers share one
 * sized-delete path that treats blocks of 4096 bytes or more specially.
 */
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
    /// <summary>
    /// Replaces the view handle at offset 8. Any previous nonzero handle is closed first so it is
    /// not left open. A zero viewHandle just empties the slot after the old handle is closed.
    /// </summary>
    internal static unsafe void SetViewHandle(
        CMsiDataReader* self,
        uint viewHandle)
    {
        if (*(int*)((nint)self + 8) != 0)
        {
            MsiCloseHandle((uint)(*(int*)((nint)self + 8)));
            *(int*)((nint)self + 8) = 0;
        }
        *(int*)((nint)self + 8) = (int)viewHandle;
    }

    /// <summary>
    /// Closes and zeroes both handle slots: the view at offset 8 and the record at offset 16, which
    /// is the slot FetchViewRecord fills. Zero slots are skipped, so a second call or a call on a
    /// fresh object makes no MSI calls.
    /// </summary>
    internal static unsafe void ResetRecordHandles(
        CMsiDataReader* self)
    {
        if (*(int*)((nint)self + 8) != 0)
        {
            MsiCloseHandle((uint)(*(int*)((nint)self + 8)));
            *(int*)((nint)self + 8) = 0;
        }
        *(int*)((nint)self + 8) = 0;
        if (*(int*)((nint)self + 16) != 0)
        {
            MsiCloseHandle((uint)(*(int*)((nint)self + 16)));
            *(int*)((nint)self + 16) = 0;
        }
        *(int*)((nint)self + 16) = 0;
    }

    /// <summary>
    /// Fetches the next row of the open view into the record slot. It returns 0 when no view is
    /// set, or when the fetch fails with any code other than 259. Otherwise it returns 1, and
    /// recordExists says whether a row was actually read. A caller loop can continue while both are
    /// 1 and stop when the result is 1 and recordExists is 0.
    /// </summary>
    internal static unsafe int FetchViewRecord(
        CMsiDataReader* self,
        int* recordExists)
    {
        int result;
        int error;

        if (*(int*)((nint)self + 8) != 0)
        {
            *recordExists = 0;
            // The record handle sits 4 bytes into the CMsiHandle at offset 12, that is at self+16.
            // This is the second slot ResetRecordHandles closes.
            CMsiHandle* recordHandle = (CMsiHandle*)((nint)self + 12);
            // The previous row's record is closed before each fetch. MsiViewFetch writes a fresh
            // handle into the slot, so the old one would otherwise stay open.
            if (*(int*)((nint)recordHandle + 4) != 0)
            {
                MsiCloseHandle((uint)(*(int*)((nint)recordHandle + 4)));
                *(int*)((nint)recordHandle + 4) = 0;
            }
            error = (int)MsiViewFetch(
                (uint)(*(int*)((nint)self + 8)),
                (uint*)((nint)recordHandle + 4));
            if (unchecked(error != 0))
            {
                // Code 259 ends the rows normally, giving result 1 with recordExists still 0. Any
                // other nonzero code gives result 0.
                result = ((unchecked(error == 259)) ? 1 : 0);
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

    /// <summary>
    /// Returns 1 only when a database handle is present at offset 8 and MsiDatabaseApplyTransformW
    /// returns 0. A zero handle returns 0 without calling MSI. The third argument, 0, is the
    /// error-condition flags value.
    /// </summary>
    internal static unsafe int ApplyDatabaseTransform(
        CMsiDatabase* self,
        char* transformPath)
    {
        int applied;
        int result;

        if (*(int*)((nint)self + 8) != 0)
        {
            if (unchecked(MsiDatabaseApplyTransformW((uint)(*(int*)((nint)self + 8))
                , transformPath,
                0) == 0u))
            {
                applied = 1;
            }
            else
            {
                applied = 0;
            }
            result = applied;
        }
        else
        {
            result = 0;
        }
        return result;
    }

    /// <summary>
    /// Package accessors return addresses inside CPackage, each offset counted in 4-byte slots.
    /// Name is at slot 3 (byte 12), path at 4 and version at 5 (byte 20), then tag at 10, code at
    /// 11 and label at 12. The version spans slots 5 to 9, which is why the next field starts at
    /// slot 10.
    /// </summary>
    internal static unsafe NativeHandle* GetPackageNameBuffer(
        CPackage* self)
    {
        return (NativeHandle*)((nint)self + checked((nint)(uint)sizeof(uint) * 3u));
    }

    internal static unsafe NativeHandle* GetPackagePathBuffer(
        CPackage* self)
    {
        return (NativeHandle*)((nint)self + checked((nint)(uint)sizeof(uint) * 4u));
    }

    internal static unsafe CVersion* GetPackageVersion(
        CPackage* self)
    {
        return (CVersion*)((nint)self + checked((nint)(uint)sizeof(uint) * 5u));
    }

    internal static unsafe NativeHandle* GetPackageTagBuffer(
        CPackage* self)
    {
        return (NativeHandle*)((nint)self + checked((nint)(uint)sizeof(uint) * 10u));
    }

    internal static unsafe NativeHandle* GetPackageCodeBuffer(
        CPackage* self)
    {
        return (NativeHandle*)((nint)self + checked((nint)(uint)sizeof(uint) * 11u));
    }

    internal static unsafe NativeHandle* GetPackageLabelBuffer(
        CPackage* self)
    {
        return (NativeHandle*)((nint)self + checked((nint)(uint)sizeof(uint) * 12u));
    }

    /// <summary>
    /// Installed-package accessors use the same five-slot width for CVersion: version at slot 4,
    /// target at 9 and latest at 14. The flags int follows at slot 19 (byte 76).
    /// </summary>
    internal static unsafe CVersion* GetInstalledVersion(
        CInstalledClientPkg* self)
    {
        return (CVersion*)((nint)self + checked((nint)(uint)sizeof(uint) * 4u));
    }

    internal static unsafe CVersion* GetInstalledTargetVersion(
        CInstalledClientPkg* self)
    {
        return (CVersion*)((nint)self + checked((nint)(uint)sizeof(uint) * 9u));
    }

    internal static unsafe CVersion* GetInstalledLatestVersion(
        CInstalledClientPkg* self)
    {
        return (CVersion*)((nint)self + checked((nint)(uint)sizeof(uint) * 14u));
    }

    /// <summary>
    /// Returns the flags by value, unlike the neighbouring accessors, which return addresses.
    /// </summary>
    internal static unsafe int GetInstalledFlags(
        CInstalledClientPkg* self)
    {
        return *(int*)((nint)self + checked((nint)(uint)sizeof(uint) * 19u));
    }

    /// <summary>
    /// Reads the int at offset 4 of the thread object and calls terminate when it is nonzero. When
    /// it is zero the method returns normally. No exception is thrown on either path.
    /// </summary>
    internal static unsafe void ThrowIfThreadJoinable(
        thread* self)
    {
        int joinable;

        if (unchecked(*(int*)((nint)self + unchecked(sizeof(uint))) == 0))
        {
            joinable = 0;
        }
        else
        {
            joinable = 1;
        }
        if (joinable != 0)
        {
            terminate();
        }
    }

    /// <summary>
    /// Applies the same test as ThrowIfThreadJoinable, whether the int at offset 4 is nonzero, but
    /// only reports the result as a bool.
    /// </summary>
    [return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsThreadJoinable(
        thread* self)
    {
        int joinable;

        if (unchecked(*(int*)((nint)self + unchecked(sizeof(uint))) == 0))
        {
            joinable = 0;
        }
        else
        {
            joinable = 1;
        }
        return joinable != 0;
    }

    /// <summary>
    /// Component fields by slot: title 1, key 2, dir 3, source 4, version 5 to 9, state 10, status
    /// 11, path 12, url 13, args 14, map 15, list 16, two ints at 17 and 18, records 19, set 20,
    /// command 21, reg 22, options 23, extra 24. These methods are not in slot order, so check the
    /// multiplier rather than the position before adding a field.
    /// </summary>
    internal static unsafe NativeHandle* GetComponentTitleBuffer(
        CComponent* self)
    {
        return (NativeHandle*)((nint)self + checked((nint)(uint)sizeof(uint)));
    }

    internal static unsafe NativeHandle* GetComponentKeyBuffer(
        CComponent* self)
    {
        return (NativeHandle*)((nint)self + checked((nint)(uint)sizeof(uint) * 2u));
    }

    internal static unsafe NativeHandle* GetComponentDirBuffer(
        CComponent* self)
    {
        return (NativeHandle*)((nint)self + checked((nint)(uint)sizeof(uint) * 3u));
    }

    internal static unsafe NativeHandle* GetComponentSourceBuffer(
        CComponent* self)
    {
        return (NativeHandle*)((nint)self + checked((nint)(uint)sizeof(uint) * 4u));
    }

    internal static unsafe CVersion* GetComponentVersion(
        CComponent* self)
    {
        return (CVersion*)((nint)self + checked((nint)(uint)sizeof(uint) * 5u));
    }

    internal static unsafe NativeHandle* GetComponentCommandBuffer(
        CComponent* self)
    {
        return (NativeHandle*)((nint)self + checked((nint)(uint)sizeof(uint) * 21u));
    }

    internal static unsafe NativeHandle* GetComponentStateBuffer(
        CComponent* self)
    {
        return (NativeHandle*)((nint)self + checked((nint)(uint)sizeof(uint) * 10u));
    }

    internal static unsafe NativeHandle* GetComponentStatusBuffer(
        CComponent* self)
    {
        return (NativeHandle*)((nint)self + checked((nint)(uint)sizeof(uint) * 11u));
    }

    internal static unsafe NativeHandle* GetComponentPathBuffer(
        CComponent* self)
    {
        return (NativeHandle*)((nint)self + checked((nint)(uint)sizeof(uint) * 12u));
    }

    internal static unsafe NativeHandle* GetComponentUrlBuffer(
        CComponent* self)
    {
        return (NativeHandle*)((nint)self + checked((nint)(uint)sizeof(uint) * 13u));
    }

    internal static unsafe NativeHandle* GetComponentArgsBuffer(
        CComponent* self)
    {
        return (NativeHandle*)((nint)self + checked((nint)(uint)sizeof(uint) * 14u));
    }

    internal static unsafe NativeHandle* GetComponentListBuffer(
        CComponent* self)
    {
        return (NativeHandle*)((nint)self + checked((nint)(uint)sizeof(uint) * 16u));
    }

    internal static unsafe NativeHandle* GetComponentMapBuffer(
        CComponent* self)
    {
        return (NativeHandle*)((nint)self + checked((nint)(uint)sizeof(uint) * 15u));
    }

    /// <summary>
    /// Reads slot 18, byte offset 72, the same int that SetComponentField72 writes.
    /// </summary>
    internal static unsafe int ReadComponentField72(
        CComponent* self)
    {
        return *(int*)((nint)self + checked((nint)(uint)sizeof(uint) * 18u));
    }

    /// <summary>
    /// Reads slot 17, byte offset 68, the same int that SetComponentField68 writes.
    /// </summary>
    internal static unsafe int ReadComponentField68(
        CComponent* self)
    {
        return *(int*)((nint)self + checked((nint)(uint)sizeof(uint) * 17u));
    }

    internal static unsafe NativeHandle* GetComponentRecordsBuffer(
        CComponent* self)
    {
        return (NativeHandle*)((nint)self + checked((nint)(uint)sizeof(uint) * 19u));
    }

    internal static unsafe NativeHandle* GetComponentSetBuffer(
        CComponent* self)
    {
        return (NativeHandle*)((nint)self + checked((nint)(uint)sizeof(uint) * 20u));
    }

    internal static unsafe NativeHandle* GetComponentRegBuffer(
        CComponent* self)
    {
        return (NativeHandle*)((nint)self + checked((nint)(uint)sizeof(uint) * 22u));
    }

    internal static unsafe NativeHandle* GetComponentOptionsBuffer(
        CComponent* self)
    {
        return (NativeHandle*)((nint)self + checked((nint)(uint)sizeof(uint) * 23u));
    }

    internal static unsafe NativeHandle* GetComponentExtraBuffer(
        CComponent* self)
    {
        return (NativeHandle*)((nint)self + checked((nint)(uint)sizeof(uint) * 24u));
    }

    /// <summary>
    /// Returns 1 when any of slots 26 to 29 is nonzero and 0 when all four are zero. These are the
    /// four ints after the first slot of the installed CVersion at slot 25, so the test asks
    /// whether any part of that version is set.
    /// </summary>
    internal static unsafe int HasAnyNonZeroSlot(
        CComponent* self)
    {
        int anyNonZero;

        if (unchecked(*(int*)((nint)self + checked((nint)(uint)sizeof(uint) * 26u)) != 0u
                        || *(int*)((nint)self + checked((nint)(uint)sizeof(uint) * 27u)) != 0u
                        || *(int*)((nint)self + checked((nint)(uint)sizeof(uint) * 28u)) != 0u
                        || *(int*)((nint)self + checked((nint)(uint)sizeof(uint) * 29u)) != 0u))
        {
            anyNonZero = 1;
        }
        else
        {
            anyNonZero = 0;
        }
        return anyNonZero;
    }

    /// <summary>
    /// Compares the four ints at bytes 104 to 116 (slots 26 to 29, in the installed CVersion) part
    /// by part against those at bytes 24 to 36 (slots 6 to 9, in the CVersion at slot 5). It
    /// returns 1 when the installed parts are equal or greater and 0 when they are smaller.
    /// Example: installed 2,0,0,0 against 2,1,0,0 ties at part 0, then 0 &lt; 1 at part 1 sets
    /// result to -2, so the method returns 0.
    /// </summary>
    internal static unsafe int CompareComponentVersion(
        CComponent* self)
    {
        int n4 = 0;
        int result = 0;

        do
        {
            // The first differing part decides the result. result records which part as -(index+1)
            // or index+1, but only its sign is used below. The comparison is signed, so a negative
            // part counts as smaller than zero.
            if (*(int*)((nint)self + 104 + n4 * 4) < *(int*)((nint)self + 24 + n4 * 4))
            {
                result = -1 - n4;
                break;
            }
            if (*(int*)((nint)self + 104 + n4 * 4) > *(int*)((nint)self + 24 + n4 * 4))
            {
                result = n4 + 1;
                break;
            }
            ++n4;
        }
        while (n4 < 4);
        int n;
        // Equal versions leave result at 0 and so return 1.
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

    /// <summary>
    /// Installed version at slot 25, previous at 30 and target at 35. Each is five slots wide, so
    /// together they fill slots 25 to 39.
    /// </summary>
    internal static unsafe CVersion* GetComponentInstalledVersion(
        CComponent* self)
    {
        return (CVersion*)((nint)self + checked((nint)(uint)sizeof(uint) * 25u));
    }

    internal static unsafe CVersion* GetComponentTargetVersion(
        CComponent* self)
    {
        return (CVersion*)((nint)self + checked((nint)(uint)sizeof(uint) * 35u));
    }

    internal static unsafe CVersion* GetComponentPreviousVersion(
        CComponent* self)
    {
        return (CVersion*)((nint)self + checked((nint)(uint)sizeof(uint) * 30u));
    }

    /// <summary>
    /// Slot 41 holds the selected flag as a plain int; SetComponentSelected writes the same slot.
    /// </summary>
    internal static unsafe int GetComponentSelected(
        CComponent* self)
    {
        return *(int*)((nint)self + checked((nint)(uint)sizeof(uint) * 41u));
    }

    /// <summary>
    /// Slot 42 holds the install result code. IsComponentInstallSuccessful and IsRebootRequired
    /// both read this slot.
    /// </summary>
    internal static unsafe uint GetComponentInstallResult(
        CComponent* self)
    {
        return (uint)(*(int*)((nint)self + checked((nint)(uint)sizeof(uint) * 42u)));
    }

    internal static unsafe void SetComponentInstallResult(
        CComponent* self,
        uint installResult)
    {
        *(int*)((nint)self + checked((nint)(uint)sizeof(uint) * 42u)) = (int)installResult;
    }

    /// <summary>
    /// Slot 43 holds a second result code, kept apart from slot 42. None of the success checks here
    /// read it.
    /// </summary>
    internal static unsafe uint GetComponentDebugInstallResult(
        CComponent* self)
    {
        return (uint)(*(int*)((nint)self + checked((nint)(uint)sizeof(uint) * 43u)));
    }

    internal static unsafe void SetComponentSelected(
        CComponent* self,
        int selected)
    {
        *(int*)((nint)self + checked((nint)(uint)sizeof(uint) * 41u)) = selected;
    }

    internal static unsafe void SetComponentDebugInstallResult(
        CComponent* self,
        uint debugInstallResult)
    {
        *(int*)((nint)self + checked((nint)(uint)sizeof(uint) * 43u)) = (int)debugInstallResult;
    }

    /// <summary>
    /// Slot 46 stores the CComponent.Type value as an int. GetComponentType casts it back without
    /// checking its range.
    /// </summary>
    internal static unsafe void SetComponentType(
        CComponent* self,
        CComponent.Type type)
    {
        *(int*)((nint)self + checked((nint)(uint)sizeof(uint) * 46u)) = (int)type;
    }

    internal static unsafe void SetComponentField72(
        CComponent* self,
        int value)
    {
        *(int*)((nint)self + checked((nint)(uint)sizeof(uint) * 18u)) = value;
    }

    internal static unsafe void SetComponentField68(
        CComponent* self,
        int value)
    {
        *(int*)((nint)self + checked((nint)(uint)sizeof(uint) * 17u)) = value;
    }

    /// <summary>
    /// Returns 0 whenever the skipped slot 44 is nonzero, whatever the result code. Otherwise it
    /// returns 1 for result 0 or 3010 and 0 for any other value. Example: skipped 0 with result
    /// 3010 gives 1, and IsRebootRequired also gives 1 for that component.
    /// </summary>
    internal static unsafe int IsComponentInstallSuccessful(
        CComponent* self)
    {
        int result;

        if (unchecked(*(int*)((nint)self + checked((nint)(uint)sizeof(uint) * 44u)) != 0))
        {
            result = 0;
        }
        else
        {
            result = ((unchecked(*(int*)((nint)self + checked((nint)(uint)sizeof(uint) * 42u)) == 0)
                            || unchecked(*(int*)((nint)self + checked((nint)(uint)sizeof(uint) * 42u)) == 3010)) ? 1 : 0);
        }
        return result;
    }

    /// <summary>
    /// Looks only at slot 42. A skipped component with result 3010 therefore reports 1 here while
    /// IsComponentInstallSuccessful reports 0.
    /// </summary>
    internal static unsafe int IsRebootRequired(
        CComponent* self)
    {
        return ((unchecked(*(int*)((nint)self + checked((nint)(uint)sizeof(uint) * 42u)) == 3010)) ? 1 : 0);
    }

    internal static unsafe int GetComponentSkipped(
        CComponent* self)
    {
        return *(int*)((nint)self + checked((nint)(uint)sizeof(uint) * 44u));
    }

    internal static unsafe void SetComponentSkipped(
        CComponent* self,
        int installSkipped)
    {
        *(int*)((nint)self + checked((nint)(uint)sizeof(uint) * 44u)) = installSkipped;
    }

    internal static unsafe CComponent.Type GetComponentType(
        CComponent* self)
    {
        return (CComponent.Type)(*(int*)((nint)self + checked((nint)(uint)sizeof(uint) * 46u)));
    }

    /// <summary>
    /// The ignore flag at slot 45 is a single byte. Only the first byte of the slot is read or
    /// written; the other three bytes keep their old contents.
    /// </summary>
    [return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsComponentIgnoringResult(
        CComponent* self)
    {
        return *(byte*)((nint)self + checked((nint)(uint)sizeof(uint) * 45u)) != 0;
    }

    internal static unsafe void SetComponentIgnoreResult(
        CComponent* self,
        [MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool ignoreInstallResult)
    {
        *(bool*)((nint)self + checked((nint)(uint)sizeof(uint) * 45u)) = ignoreInstallResult;
    }

    /// <summary>
    /// Passes every argument to leg unchanged and returns self, so the call can be used as a
    /// constructor-style expression.
    /// </summary>
    internal static unsafe thread* InitThreadWithArgs(
        thread* self,
        ame* _Fx,
        CComponent** b,
        char** c,
        char** e,
        char** h,
        int* j)
    {
        leg(self, _Fx, b, c, e, h, j);
        return self;
    }

    internal static unsafe AgzHandle* ResetAgzHandle(
        AgzHandle* self,
        int @null)
    {
        *(int*)self = 0;
        return self;
    }

    /// <summary>
    /// Delegates to ClearSbVector, which frees the storage and resets all three words.
    /// </summary>
    internal static unsafe void ReleaseSbBuffer(
        SbVector* self)
    {
        ClearSbVector(self);
    }

    /// <summary>
    /// An SbVector is three words, begin, end and capacity end, at offsets 0, 4 and 8. All three
    /// zero is the empty state that ClearSbVector checks for.
    /// </summary>
    internal static unsafe SbVector* InitSbBuffer(
        SbVector* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    internal static unsafe void ReleaseScBuffer(
        ScVector* self)
    {
        ClearScVector(self);
    }

    internal static unsafe ScVector* InitScBuffer(
        ScVector* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Empty means the first word is zero, the same word InitSe clears.
    /// </summary>
    [return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsSeEmpty(
        ContextHandleB* self,
        int @null)
    {
        return *(int*)self == 0;
    }

    internal static unsafe ContextHandleB* InitSe(
        ContextHandleB* self,
        int @null)
    {
        *(int*)self = 0;
        return self;
    }

    /// <summary>
    /// True only when suo returns 0 for the two strings; StringsNotEqual returns the opposite.
    /// </summary>
    [return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool StringsEqual(
        NativeHandle* str1,
        char* psz2)
    {
        return suo(str1, psz2) == 0;
    }

    /// <summary>
    /// This and the other Forward and Identity helpers return their argument unchanged.
    /// </summary>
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

    /// <summary>
    /// Sets the three words at offsets 0, 4 and 8 to zero, like InitSbBuffer; the tag argument only
    /// selects this overload.
    /// </summary>
    internal static unsafe uu* InitUuZero(
        uu* self,
        _Zero_then_variadic_args_t _0)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    internal static unsafe uw* InitUwZero(
        uw* self,
        _Zero_then_variadic_args_t _0)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Reinterprets the vector's address as the allocator type; no memory is read.
    /// </summary>
    internal static unsafe uv* CastSbToUv(
        SbVector* self)
    {
        return (uv*)self;
    }

    /// <summary>
    /// Does nothing when begin is zero. Otherwise it destroys each element from begin to end with
    /// lgk and frees the storage with a sized delete over the full capacity. It then zeroes begin,
    /// end and capacity so the vector reads as empty.
    /// </summary>
    internal static unsafe void ClearSbVector(
        SbVector* self)
    {
        if (*(int*)self != 0)
        {
            ContextHandleC* b;
            ContextHandleC* c;
            ContextHandleC* d;
            uint e;
            uint n;

            d = (ContextHandleC*)(*(int*)((nint)self + 4));
            b = (ContextHandleC*)(*(int*)self);
            if ((b != d))
            {
                do
                {
                    // Elements are 4 bytes wide, so the walk steps by 4 until it reaches end
                    // exactly.
                    lgk(b, 0u);
                    b = (ContextHandleC*)((nint)b + 4);
                } while ((b != d));
            }
            // Byte size of the whole capacity, rounded down to a multiple of 4. Example: begin
            // 0x1000 and capacity end 0x2000 give 4096, which takes the large-block path below.
            e = ((uint)(*(int*)((nint)self + 8) - *(int*)self) >> 2 << 2);
            c = (ContextHandleC*)(*(int*)self);
            // For 4096 bytes or more, 35 is added to the size, and the pointer actually freed is
            // the one stored in the 4 bytes just before the block. That stored pointer must lie 4
            // to 35 bytes below the block; any other distance calls _invoke_watson instead.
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
            // The size given to delete is the byte count as adjusted above.
            delete(c, e);
            *(int*)self = 0;
            *(int*)((nint)self + 4) = 0;
            *(int*)((nint)self + 8) = 0;
        }
    }

    internal static unsafe ux* CastScToUx(
        ScVector* self)
    {
        return (ux*)self;
    }

    /// <summary>
    /// Works like ClearSbVector on an ScVector, but destroys elements with lgl instead of lgk.
    /// </summary>
    internal static unsafe void ClearScVector(
        ScVector* self)
    {
        if (*(int*)self != 0)
        {
            ContextHandleD* b;
            ContextHandleD* c;
            ContextHandleD* d;
            uint e;
            uint n;

            d = (ContextHandleD*)(*(int*)((nint)self + 4));
            b = (ContextHandleD*)(*(int*)self);
            if ((b != d))
            {
                do
                {
                    lgl(b, 0u);
                    b = (ContextHandleD*)((nint)b + 4);
                } while ((b != d));
            }
            // Same capacity size, rounded down to a multiple of 4, as in ClearSbVector.
            e = ((uint)(*(int*)((nint)self + 8) - *(int*)self) >> 2 << 2);
            c = (ContextHandleD*)(*(int*)self);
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
            *(int*)self = 0;
            *(int*)((nint)self + 4) = 0;
            *(int*)((nint)self + 8) = 0;
        }
    }

    /// <summary>
    /// Moves the pointer word from _Right into self and leaves _Right null, so only self holds it
    /// afterwards.
    /// </summary>
    internal static unsafe amf* MoveAssignAmf(
        amf* self,
        amf* _Right)
    {
        amg* b;

        b = (amg*)(*(int*)_Right);
        *(int*)_Right = 0;
        *(int*)self = (int)b;
        return self;
    }

    /// <summary>
    /// Destroys each 4-byte element in [_First, _Last) with lgk. An empty range does nothing, and
    /// the allocator argument is not used.
    /// </summary>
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

    /// <summary>
    /// Same walk as DestroyRangeSf, using lgl on ContextHandleD elements.
    /// </summary>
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

    /// <summary>
    /// Hands back the held pointer and nulls the slot, so a later DeleteAmfBuffer on the same
    /// object frees nothing.
    /// </summary>
    internal static unsafe amg* ReleaseAmfPointer(
        amf* self)
    {
        int b;

        b = *(int*)self;
        *(int*)self = 0;
        return (amg*)b;
    }

    internal static unsafe amg* GetAmfPointer(
        amf* self)
    {
        return (amg*)(*(int*)self);
    }

    /// <summary>
    /// Frees the 24-byte amg block when the pointer is nonzero; the slot itself is not zeroed here.
    /// </summary>
    internal static unsafe void DeleteAmfBuffer(
        amf* self)
    {
        if (*(int*)self != 0)
        {
            delete((void*)(*(int*)self), 24u);
        }
    }

    /// <summary>
    /// The package pointer is the word at offset 4 of CData.
    /// </summary>
    internal static unsafe CPackage* GetCDataPackage(
        ContextHandleB.CData* self)
    {
        return (CPackage*)(*(int*)((nint)self + 4));
    }

    internal static unsafe uv* CastUuToUv(
        uu* self)
    {
        return (uv*)self;
    }

    internal static unsafe wg* InitWgZero(
        wg* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    internal static unsafe ux* CastUwToUx(
        uw* self)
    {
        return (ux*)self;
    }

    internal static unsafe wh* InitWhZero(
        wh* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Frees storage for _Count 4-byte elements, applying the same large-block adjustment as
    /// ClearSbVector. Example: _Count 1024 gives 4096 bytes, so 35 is added and the pointer stored
    /// before _Ptr is freed with size 4131. With _Count 10, _Ptr itself is freed with size 40.
    /// </summary>
    internal static unsafe void DeallocateUvBuffer(
        uv* self,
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
        uv* self)
    {
        return self;
    }

    /// <summary>
    /// Same as DeallocateUvBuffer for the ux allocator and ContextHandleD elements.
    /// </summary>
    internal static unsafe void DeallocateUxBuffer(
        ux* self,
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
        ux* self)
    {
        return self;
    }

    /// <summary>
    /// Passes the arguments to lgm together with an _Exact_args_t tag that carries no data.
    /// </summary>
    internal static unsafe amg* InitAmgExact(
        amg* self,
        ame* _This_arg,
        CComponent** b,
        char** c,
        char** e,
        char** h,
        int* j)
    {
        _Exact_args_t _12;

        lgm(self, _12, _This_arg, b, c, e, h, j);
        return self;
    }

    /// <summary>
    /// Stores _Ptr without freeing any pointer already held.
    /// </summary>
    internal static unsafe amf* AssignAmfPointer(
        amf* self,
        amg* _Ptr)
    {
        *(int*)self = (int)_Ptr;
        return self;
    }

    internal static unsafe amh* IdentityAmh(
        amh* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies the amg pointer from b into the single word; _Val1 is not read.
    /// </summary>
    internal static unsafe ami* InitAmiOne(
        ami* self,
        _One_then_variadic_args_t _0,
        amh* _Val1,
        amg** b)
    {
        *(int*)self = *(int*)b;
        return self;
    }

    /// <summary>
    /// The GetTuple accessors give the 24-byte amg layout: an int at 0, three char pointers at 4, 8
    /// and 12, the component pointer at 16 and the ame at 20. Those 24 bytes match the size passed
    /// to delete by DeleteAmfBuffer and DeallocateAmhNode.
    /// </summary>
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

    /// <summary>
    /// Writes the new pointer into *_Val and returns the previous one; both move as 32-bit words.
    /// </summary>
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
        ami* self)
    {
        return (amh*)self;
    }

    internal static unsafe amh* CastAmfToAmh(
        amf* self)
    {
        return (amh*)self;
    }

    /// <summary>
    /// Frees the 24-byte amg node; self is not used.
    /// </summary>
    internal static unsafe void DeallocateAmhNode(
        amh* self,
        amg* _Ptr)
    {
        delete((void*)_Ptr, 24u);
    }

    internal static unsafe ami* InitAmiZero(
        ami* self,
        _Zero_then_variadic_args_t _0,
        amg** b)
    {
        *(int*)self = *(int*)b;
        return self;
    }

    internal static unsafe amg** IdentityAmgPtrPtr(
        amg** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Fills the same shape as the first 20 bytes of amg, with the arguments in reverse order. The
    /// int from h goes to offset 0, then e, c and b, and the component pointer goes to 16. Each
    /// argument is dereferenced, so the stored values are the pointers themselves, not the
    /// addresses passed in.
    /// </summary>
    internal static unsafe amj* InitAmjExact(
        amj* self,
        _Exact_args_t _0,
        CComponent** _This_arg,
        char** b,
        char** c,
        char** e,
        int* h)
    {
        _Exact_args_t _10;

        InitAmqFromInt((amq*)self, _10, h);
        *(int*)((nint)self + 4) = *(int*)e;
        *(int*)((nint)self + 8) = *(int*)c;
        *(int*)((nint)self + 12) = *(int*)b;
        *(int*)((nint)self + 16) = *(int*)_This_arg;
        return self;
    }

    internal static unsafe amg** IdentityAmgPtrRef(
        amg** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same reversed layout with four fields: the int from e at 0, then c, b and _This_arg at 12.
    /// </summary>
    internal static unsafe aml* InitAmlExact(
        aml* self,
        _Exact_args_t _0,
        char** _This_arg,
        char** b,
        char** c,
        int* e)
    {
        *(int*)self = *e;
        *(int*)((nint)self + 4) = *(int*)c;
        *(int*)((nint)self + 8) = *(int*)b;
        *(int*)((nint)self + 12) = *(int*)_This_arg;
        return self;
    }

    internal static unsafe amm* InitAmmFromComponent(
        amm* self,
        CComponent** _Arg)
    {
        *(int*)self = *(int*)_Arg;
        return self;
    }

    /// <summary>
    /// Three-field form: the int from c at 0, b at 4 and _This_arg at 8.
    /// </summary>
    internal static unsafe amn* InitAmnExact(
        amn* self,
        _Exact_args_t _0,
        char** _This_arg,
        char** b,
        int* c)
    {
        *(int*)self = *c;
        *(int*)((nint)self + 4) = *(int*)b;
        *(int*)((nint)self + 8) = *(int*)_This_arg;
        return self;
    }

    internal static unsafe FormatRef* InitAmoFromChar(
        FormatRef* self,
        char** _Arg)
    {
        *(int*)self = *(int*)_Arg;
        return self;
    }

    /// <summary>
    /// Two-field form: the int from b at 0 and _This_arg at 4.
    /// </summary>
    internal static unsafe amp* InitAmpExact(
        amp* self,
        _Exact_args_t _0,
        char** _This_arg,
        int* b)
    {
        *(int*)self = *b;
        *(int*)((nint)self + 4) = *(int*)_This_arg;
        return self;
    }

    internal static unsafe amq* InitAmqFromInt(
        amq* self,
        _Exact_args_t _0,
        int* _This_arg)
    {
        *(int*)self = *_This_arg;
        return self;
    }

    internal static unsafe fe* ReturnFe(
        fe* self,
        _Exact_args_t _0)
    {
        return self;
    }

    internal static unsafe amr* InitAmrFromInt(
        amr* self,
        int* _Arg)
    {
        *(int*)self = *_Arg;
        return self;
    }

    /// <summary>
    /// Placement form: returns _Where unchanged without allocating, and the matching delete below
    /// does nothing.
    /// </summary>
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

    /// <summary>
    /// Registers lil through _atexit_m so that it runs at exit.
    /// </summary>
    internal static unsafe void RegisterExitHandler()
    {
        _atexit_m((delegate*<void>)(&lil));
    }

    internal static unsafe void RunStaticShutdown()
    {
        jqh();
    }

    /// <summary>
    /// A strict less-than test: true only when svi, comparing string1 against sui applied to
    /// string2, returns a negative value.
    /// </summary>
    [return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CompareStringNoCase(
        CCompareHelpers.CStringLessNoCase* self,
        NativeHandle* string1,
        NativeHandle* string2)
    {
        return svi(string1, sui((AtlCharUnit*)string2)) < 0;
    }

    internal static unsafe aol* GetAolFromManager(
        CComponentManager* self)
    {
        return (aol*)((nint)self + checked((nint)(uint)sizeof(int) * 2u));
    }

    /// <summary>
    /// Runs llo and then llq on the manager, in that order, and always returns 1. Any failure
    /// inside those calls does not change the result.
    /// </summary>
    internal static unsafe int InitComponentManager(
        CComponentManager* self)
    {
        llo(self);
        llq(self);
        return 1;
    }

    /// <summary>
    /// The packaged flag is the int at offset 4. GetAolFromManager returns the address at offset 8.
    /// </summary>
    internal static unsafe void SetPackagedFlag(
        CComponentManager* self,
        int bIsRTMEPachaged)
    {
        *(int*)((nint)self + 4) = bIsRTMEPachaged;
    }

    [return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool NotEqualAot(
        aot* _Left,
        aou* _Right)
    {
        return *(int*)_Left != *(int*)_Right;
    }

    /// <summary>
    /// Iterators are compared by their single node-pointer word.
    /// </summary>
    [return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool NotEqualApa(
        ListIterator* self,
        ListIterator* _Right)
    {
        return *(int*)self != *(int*)_Right;
    }

    internal static unsafe AgzHandle* GetAgzFromApa(
        ListIterator* self)
    {
        return (AgzHandle*)(*(int*)self);
    }

    [return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EqualApb(
        apb* self,
        apb* _Right)
    {
        return *(int*)self == *(int*)_Right;
    }

    /// <summary>
    /// The element value lives 16 bytes into the node the iterator points to; GetAooFromAob and
    /// GetAooFromApd use the same offset.
    /// </summary>
    internal static unsafe OwnedBlock8Alt* GetAoqFromApb(
        apb* self)
    {
        return (OwnedBlock8Alt*)(*(int*)self + 16);
    }

    /// <summary>
    /// Stores loj's result for the key in b and returns b.
    /// </summary>
    internal static unsafe apc* InitApcFromKey(
        ProxyBase24* self,
        apc* b,
        NativeHandle* _Keyval)
    {
        *(int*)b = (int)loj(self, _Keyval);
        return b;
    }

    internal static unsafe apc* CopyApc(
        ProxyBase24* self,
        apc* b)
    {
        *(int*)b = *(int*)self;
        return b;
    }

    internal static unsafe OwnedBlock8* GetAooFromAob(
        aob* self)
    {
        return (OwnedBlock8*)(*(int*)self + 16);
    }

    [return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool NotEqualApd(
        apd* self,
        apd* _Right)
    {
        return *(int*)self != *(int*)_Right;
    }

    [return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EqualApd(
        apd* self,
        apd* _Right)
    {
        return *(int*)self == *(int*)_Right;
    }

    internal static unsafe OwnedBlock8* GetAooFromApd(
        apd* self)
    {
        return (OwnedBlock8*)(*(int*)self + 16);
    }

    internal static unsafe aob* InitAobFromKey(
        ProxyBase24Alt* self,
        aob* b,
        NativeHandle* _Keyval)
    {
        *(int*)b = (int)lol(self, _Keyval);
        return b;
    }

    /// <summary>
    /// Empties the tree whose head node pointer is at offset 0. lom receives the word at head+4 as
    /// the subtree to release. The head's three link words at 0, 4 and 8 are then pointed back at
    /// the head itself, and the count at offset 4 is set to 0, which GetAorSize then reports.
    /// </summary>
    internal static unsafe void ClearAorTree(
        ProxyBase24Alt* self)
    {
        Element24Alt* b;

        b = (Element24Alt*)(*(int*)self);
        lom((VectorHeaderAlt*)self, (Allocator24Alt*)self, *(int*)((nint)b + 4));
        *(int*)((nint)b + 4) = (int)b;
        *(int*)b = (int)b;
        *(int*)((nint)b + 8) = (int)b;
        *(int*)((nint)self + 4) = 0;
    }

    internal static unsafe uint GetAorSize(
        ProxyBase24Alt* self)
    {
        return (uint)(*(int*)((nint)self + 4));
    }

    /// <summary>
    /// CopyApdHandle and CopyAobHandle both store the head node pointer from offset 0 into b.
    /// </summary>
    internal static unsafe apd* CopyApdHandle(
        ProxyBase24Alt* self,
        apd* b)
    {
        *(int*)b = *(int*)self;
        return b;
    }

    internal static unsafe aob* CopyAobHandle(
        ProxyBase24Alt* self,
        aob* b)
    {
        *(int*)b = *(int*)self;
        return b;
    }

    /// <summary>
    /// The int at self is a GCHandle value. It is turned back into a GCHandle and its target is
    /// cast to InstallerInitilizationData, which throws InvalidCastException if the handle points
    /// at another type.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe InstallerInitilizationData GetInstallerInitData(
        GcHandleHolder* self)
    {
        nint pointerValue;
        GCHandle handleWrapperTarget;

        pointerValue = new IntPtr(*(int*)self);
        handleWrapperTarget = (GCHandle)pointerValue;
        return (InstallerInitilizationData)handleWrapperTarget.Target;
    }

    /// <summary>
    /// Same conversion as GetInstallerInitData, here casting the target to DataContextWrapper.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe DataContextWrapper GetDataContextWrapper(
        NativeBlock* self)
    {
        nint pointerValue;
        GCHandle handleWrapperTarget;

        pointerValue = new IntPtr(*(int*)self);
        handleWrapperTarget = (GCHandle)pointerValue;
        return (DataContextWrapper)handleWrapperTarget.Target;
    }

    /// <summary>
    /// IndexedVector keeps begin at 0 and end at 4. The GetNuFirst helpers copy begin into b; the
    /// GetNuSecond helpers copy end.
    /// </summary>
    internal static unsafe ListIterator* GetNuSecondApa(
        IndexedVector* self,
        ListIterator* b)
    {
        *(int*)b = *(int*)((nint)self + 4);
        return b;
    }

    internal static unsafe ape* GetNuSecondApe(
        IndexedVector* self,
        ape* b)
    {
        *(int*)b = *(int*)((nint)self + 4);
        return b;
    }

    internal static unsafe ListIterator* GetNuFirstApa(
        IndexedVector* self,
        ListIterator* b)
    {
        *(int*)b = *(int*)self;
        return b;
    }

    internal static unsafe ape* GetNuFirstApe(
        IndexedVector* self,
        ape* b)
    {
        *(int*)b = *(int*)self;
        return b;
    }

    /// <summary>
    /// Destroys each 4-byte element with ltk, then sets end back to begin. The storage and capacity
    /// are kept for later inserts, and an already empty vector is not touched.
    /// </summary>
    internal static unsafe void ClearNuRange(
        IndexedVector* self)
    {
        AgzHandle* b;
        AgzHandle* c;

        if (*(int*)self != *(int*)((nint)self + 4))
        {
            c = (AgzHandle*)(*(int*)((nint)self + 4));
            b = (AgzHandle*)(*(int*)self);
            if ((b != c))
            {
                do
                {
                    ltk(b, 0u);
                    b = (AgzHandle*)((nint)b + 4);
                } while ((b != c));
            }
            *(int*)((nint)self + 4) = *(int*)self;
        }
    }

    internal static unsafe void SetNuValue(
        IndexedVector* self,
        AgzHandle* _Val)
    {
        los(self, _Val);
    }

    internal static unsafe void ClearNu(
        IndexedVector* self)
    {
        lpw(self);
    }

    internal static unsafe IndexedVector* InitNuZero(
        IndexedVector* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// self is zeroed before lqa so that lqa starts from a null pointer rather than from whatever
    /// the memory held.
    /// </summary>
    [SpecialName]
    internal static unsafe aom* InitAomCopy(
        aom* self,
        aom* autoPointer)
    {
        *(int*)self = 0;
        lqa(self, autoPointer);
        return self;
    }

    internal static unsafe aom* InitAomNull(
        aom* self,
        int @null)
    {
        *(int*)self = 0;
        return self;
    }

    /// <summary>
    /// The opposite of StringsEqual: true whenever suo returns nonzero.
    /// </summary>
    [return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool StringsNotEqual(
        NativeHandle* str1,
        char* psz2)
    {
        int notEqual;

        if (suo(str1, psz2) == 0)
        {
            notEqual = 0;
        }
        else
        {
            notEqual = 1;
        }
        return notEqual != 0;
    }
}
