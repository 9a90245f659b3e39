using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;

/// <summary>
/// The Nerdbank.GitVersioning version of GlobalAssemblyInfo.cs. Run the UpdateAssemblyInfo target if this file does not exist or needs to be regenerated.
/// </summary>
[ExcludeFromCodeCoverage]
[GeneratedCode("Nerdbank.GitVersioning.Tasks", "3.7.115.8147")]
internal static class ThisAssembly
{
	/// <summary>
	/// This value indicates whether the assembly was built as a pre-release assembly.
	/// </summary>
	internal const bool IsPrerelease = false;

	/// <summary>
	/// This value indicates whether the assembly was built as a public release assembly.
	/// </summary>
	internal const bool IsPublicRelease = true;

	/// <summary>
	/// This was the value of the <c>Configuration</c> MSBuild property at build time.
	/// </summary>
	internal const string AssemblyConfiguration = "Release";

	/// <summary>
	/// This was the value of the <c>RootNamespace</c> MSBuild property at build time.
	/// </summary>
	internal const string RootNamespace = "Resto.Front.Api.SellaLix";

	/// <summary>
	/// This was the value of the <c>AssemblyName</c> MSBuild property at build time.
	/// </summary>
	internal const string AssemblyName = "Resto.Front.Api.SellaLix";

	/// <summary>
	/// This was the value of the <c>AssemblyTitle</c> MSBuild property at build time.
	/// </summary>
	internal const string AssemblyTitle = "Resto.Front.Api.SellaLix";

	/// <summary>
	/// This was the value of the <c>AssemblyInformationalVersion</c> MSBuild property at build time.
	/// </summary>
	internal const string AssemblyInformationalVersion = "1.0.21+27cdb2ff40";

	/// <summary>
	/// This was the value of the <c>AssemblyFileVersion</c> MSBuild property at build time.
	/// </summary>
	internal const string AssemblyFileVersion = "1.0.21.10189";

	/// <summary>
	/// This was the value of the <c>AssemblyVersion</c> MSBuild property at build time.
	/// </summary>
	internal const string AssemblyVersion = "1.0.21.10189";

	/// <summary>
	/// This was the value of the <c>GitCommitId</c> MSBuild property at build time.
	/// </summary>
	internal const string GitCommitId = "27cdb2ff40b11359b5fde0226ee68fb4d8648b98";

	/// <summary>
	/// This was the value of the <c>GitCommitDate</c> MSBuild property at build time.
	/// </summary>
	internal static readonly DateTime GitCommitDate = new DateTime(638802939860000000L, DateTimeKind.Utc);

	/// <summary>
	/// This was the value of the <c>GitCommitAuthorDate</c> MSBuild property at build time.
	/// </summary>
	internal static readonly DateTime GitCommitAuthorDate = new DateTime(638802939860000000L, DateTimeKind.Utc);
}
