using System.Reflection;

[System.CodeDom.Compiler.GeneratedCode("Nerdbank.GitVersioning.Tasks", "3.9.50.28654")]
[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
internal static class ThisAssembly
{
    /// <summary>
    /// The informational version of this assembly.
    /// </summary>
    internal const string AssemblyInformationalVersion = "1.0.41+7369ab151a";
    /// <summary>
    /// The identifier of this particular source code commit.
    /// </summary>
    /// <value>
    /// This has a value in Git repositories and returns null elsewhere.
    /// </value>
    internal const string GitCommitId = "7369ab151ae2ea8f91b9f983f247fb9da6402eb2";

    /// <summary>
    /// The date of the commit identified by <see cref="GitCommitId"/>.
    /// </summary>
    internal static readonly System.DateTime GitCommitDate = new System.DateTime(639059674850000000, System.DateTimeKind.Utc);

    /// <summary>
    /// The author date of the commit identified by <see cref="GitCommitId"/>.
    /// </summary>
    internal static readonly System.DateTime GitCommitAuthorDate = new System.DateTime(639059674850000000, System.DateTimeKind.Utc);

    /// <summary>
    /// Gets the full version of this assembly.
    /// </summary>
    internal const string AssemblyVersion = "1.0.41.29545";
    /// <summary>
    /// Gets the full version of this assembly.
    /// </summary>
    internal const string AssemblyFileVersion = "1.0.41.29545";
    /// <summary>
    /// Gets the root namespace of this assembly.
    /// </summary>
    internal const string RootNamespace = "Resto.Front.Api.PolcardECRPaymentPluginPL";

    /// <summary>
    /// Gets a value indicating whether this is a prerelease build.
    /// </summary>
    internal const bool IsPrerelease = false;
    /// <summary>
    /// Gets a value indicating whether this is a public release build.
    /// </summary>
    internal const bool IsPublicRelease = false;

    /// <summary>
    /// Gets the name of the assembly.
    /// </summary>
    internal const string AssemblyName = "Resto.Front.Api.PolcardECRPaymentPluginPL";

    /// <summary>
    /// Gets the title of the assembly.
    /// </summary>
    internal const string AssemblyTitle = "Resto.Front.Api.PolcardECRPaymentPluginPL";
    internal const string AssemblyConfiguration = "Release";
}
