/*
 * Handler for password prompts; it answers by setting the password on e.
 */
namespace Legislator.Zipx.Security
{
    using Legislator.Zipx.Package;

    public delegate void ZipInputPasswordNeeded(IZipxFile sender, InputPasswordEventArgs e);
}
