/*
 * Checks the behaviour of StringList through its public members, and checks that the built program
 * prints names before and after sorting. The helpers Make and Items turn string arrays into lists
 * and back, so each test can compare a list's contents with an expected array. Since Add puts each
 * value at the front, the expected orders are reversed relative to input.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Xunit;

namespace Enumerable.Tests
{
   public class StringListTests
   {
      /// <summary>
      /// Adds values in order, so the list holds them reversed: Make("a", "b", "c") enumerates as
      /// c, b, a.
      /// </summary>
      private static StringList Make(params string[] values)
      {
         var list = new StringList();
         foreach (var value in values)
            list.Add(value);
         return list;
      }

      /// <summary>
      /// Copies through the list's own enumerator, so the result shows exactly the order that
      /// foreach yields.
      /// </summary>
      private static List<string> Items(StringList list)
      {
         var items = new List<string>();
         foreach (string s in list)
            items.Add(s);
         return items;
      }

      [Fact]
      public void ProgramPrintsUnsortedThenSortedNames()
      {
         // Runs the built program with standard input closed, so Console.ReadKey throws at the end
         // instead of waiting for a key.
         var start = new ProcessStartInfo("dotnet", new[] { typeof(StringList).Assembly.Location })
         {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
         };
         string output;
         using (var program = Process.Start(start))
         {
            program.StandardInput.Close();
            // Reading all output before WaitForExit keeps the child from blocking on a full output
            // pipe.
            output = program.StandardOutput.ReadToEnd();
            program.WaitForExit();
         }

         var expected = new[]
         {
            "Unsorted:", "Peter", "Ulla", "Ida", "Matilde", "Oscar", "Thomas", "Martin", "Ditte",
            "Casper", "Benny", "Adam",
            "Sorted:", "Adam", "Benny", "Casper", "Ditte", "Ida", "Martin", "Matilde", "Oscar",
            "Peter", "Thomas", "Ulla",
         };
         // Removing empty entries drops blank lines and the trailing newline, so only printed
         // names and headings are compared.
         Assert.Equal(expected, output.Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
      }

      [Fact]
      public void AddPrependsAndEnumeratorWalksResetsAndStopsAtEnd()
      {
         Assert.Empty(Items(new StringList()));

         var list = Make("a", "b", "c");
         Assert.Equal(new[] { "c", "b", "a" }, Items(list));

         var enumerator = list.GetEnumerator();
         Assert.Null(enumerator.Current);
         // After MoveNext returns false, Current still holds the last value, "a", not null.
         while (enumerator.MoveNext()) { }
         Assert.Equal("a", enumerator.Current);
         enumerator.Reset();
         Assert.Null(enumerator.Current);
         Assert.True(enumerator.MoveNext());
         Assert.Equal("c", enumerator.Current);
      }

      [Fact]
      public void LengthCountsNodes()
      {
         Assert.Equal(0, new StringList().Length);
         Assert.Equal(3, Make("a", "b", "c").Length);
      }

      [Fact]
      public void IndexerGetsAndSetsWithinRangeAndThrowsOutside()
      {
         var list = Make("pear", "apple", "fig", "banana");
         // Index 0 is the most recently added value, so on four items index 3 is the first one
         // added.
         Assert.Equal("banana", list[0]);
         Assert.Equal("pear", list[3]);
         list[1] = "kiwi";
         Assert.Equal(new[] { "banana", "kiwi", "apple", "pear" }, Items(list));

         // Covers below zero, exactly Length, and past Length, for both get and set.
         foreach (var i in new[] { -1, 4, 5 })
         {
            Assert.Throws<IndexOutOfRangeException>(() => list[i]);
            Assert.Throws<IndexOutOfRangeException>(() => list[i] = "x");
         }
         // A failed set must leave every element unchanged.
         Assert.Equal(new[] { "banana", "kiwi", "apple", "pear" }, Items(list));
      }

      [Fact]
      public void SortOrdersTheSameListInPlace()
      {
         // The duplicate "apple" checks that sorting keeps equal values rather than dropping one.
         var list = Make("pear", "apple", "fig", "apple", "banana");
         list.Sort();
         Assert.Equal(new[] { "apple", "apple", "banana", "fig", "pear" }, Items(list));
      }
   }
}
