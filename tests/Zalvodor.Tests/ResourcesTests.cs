/*
 * Checks Resources.resx against the code. Every key read in the Designer files must exist, and
 * every Format call on Resources.Key anywhere in the source must pass exactly as many arguments as
 * the value has distinct placeholders, numbered from 0. Mismatches are collected so one failure
 * lists them all.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

namespace Zalvodor.Tests
{
    public class ResourcesTests
    {
        [Fact]
        public void ResxHoldsEveryKeyWithThePlaceholdersItsCallersPass()
        {
            string src = Path.Combine(ServiceFixture.RepositoryRoot(), "Zalvodor", "src");
            Dictionary<string, string> values = XDocument.Load(Path.Combine(src, "Properties", "Resources.resx"))
                .Root.Elements("data").ToDictionary(d => (string)d.Attribute("name"), d => (string)d.Element("value"));

            // The regex captures the key from GetString("Key", or GetObject("Key", and allows an
            // appended + "" before the comma.
            var designerKeys = Directory.GetFiles(Path.Combine(src, "Properties"), "Resources*.Designer.cs")
                .SelectMany(f => Regex.Matches(File.ReadAllText(f), @"Get(?:String|Object)\(""(\w+)""(?:\s*\+\s*"""")?,").Cast<Match>())
                .Select(m => m.Groups[1].Value);
            Assert.Empty(designerKeys.Except(values.Keys));

            var wrong = new List<string>();
            foreach (string file in Directory.GetFiles(src, "*.cs", SearchOption.AllDirectories))
            {
                string code = File.ReadAllText(file);
                // The call is matched as format( or Format(, with an optional qualifier before
                // Resources. The match ends on the comma or parenthesis that follows the key,
                // which is the index handed to Arguments.
                foreach (Match call in Regex.Matches(code, @"\b[Ff]ormat\s*\(\s*([\w.]*\b)?Resources\.(\w+)\s*[,)]"))
                {
                    string key = call.Groups[2].Value;
                    int arguments = Arguments(code, call.Index + call.Length - 1);
                    string value;
                    if (!values.TryGetValue(key, out value))
                        value = "";
                    // Escaped "{{" is removed first so it is not taken for a placeholder. For
                    // example, "{0} of {1:N0} {0}" yields 0 and 1, which matches exactly two
                    // arguments.
                    var placeholders = Regex.Matches(value.Replace("{{", ""), @"\{(\d+)[^}]*\}")
                        .Cast<Match>().Select(m => int.Parse(m.Groups[1].Value)).Distinct().OrderBy(i => i);
                    if (!placeholders.SequenceEqual(Enumerable.Range(0, arguments)))
                        wrong.Add(Path.GetFileName(file) + ": " + key + " with " + arguments + " arguments");
                }
            }
            Assert.Empty(wrong);
        }

        /// <summary>
        /// How many arguments follow the first, counting the top-level commas from the given
        /// index (the comma or parenthesis after the first argument) to the closing parenthesis.
        /// </summary>
        private static int Arguments(string code, int i)
        {
            int count = 0;
            // The loop stops when a closing bracket takes the depth below zero. For
            // Format(Resources.X, a, b) it starts on the first comma, counts it and the one before
            // b, then stops at the closing parenthesis and returns 2.
            for (int depth = 0; depth >= 0; i++)
            {
                char c = code[i];
                // In a verbatim string, a doubled quote is skipped as one escaped quote, and the
                // string ends at a quote not followed by another.
                if (c == '"' && code[i - 1] == '@')
                {
                    while (code[++i] != '"' || code[i + 1] == '"')
                        i += code[i] == '"' ? 1 : 0;
                }
                else if (c == '"' || c == '\'')
                {
                    // In an ordinary string or char literal, a backslash skips the next character
                    // so an escaped quote does not end the literal.
                    while (code[++i] != c)
                        i += code[i] == '\\' ? 1 : 0;
                }
                else
                {
                    // Commas count only at depth 0, so commas inside nested calls, indexers or
                    // initializers are ignored.
                    depth += "([{".IndexOf(c) >= 0 ? 1 : ")]}".IndexOf(c) >= 0 ? -1 : 0;
                    count += c == ',' && depth == 0 ? 1 : 0;
                }
            }
            return count;
        }
    }
}
