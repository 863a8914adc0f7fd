/*
 * Adds a string extension that hashes UTF-8 text with SHA-256 and returns uppercase hex; null or
 * empty input gives an empty string.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace DockerClient.Core.Export
{
    public static class Extensions
    {
        public static string GetSha256Hash(this string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            using var sha = new SHA256Managed();
            byte[] textData = System.Text.Encoding.UTF8.GetBytes(text);
            byte[] hash = sha.ComputeHash(textData);
            // Dashes are stripped from BitConverter output, so the 32-byte hash becomes 64 hex
            // characters.
            return BitConverter.ToString(hash).Replace("-", string.Empty);
        }
    }
}
