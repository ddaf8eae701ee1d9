/*
 * Collects every member of an interface type, including those declared on the interfaces it
 * inherits from, by walking the inheritance chain recursively.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Security.Cryptography;
using System.Text.Json;
using SS.Compiler;

namespace SS.Backend.Native;

internal sealed partial class ExtendedNativeLowerer
{
    /// <summary>
    /// Own members come first, then each parent's full set depth-first, evaluated lazily; a member
    /// reachable through two inheritance paths appears twice.
    /// </summary>
    internal static IEnumerable<InterfaceMemberSymbol> GetAllInterfaceMembers(UserTypeSymbol contract) => contract.Members.Concat(contract.Interfaces.SelectMany(parent => GetAllInterfaceMembers(parent.UserType)));
}
