/*
 * Stores strings in a singly linked chain reached from mHead, and Add pushes each new string onto
 * the front. Enumerator walks the chain for foreach, and Length and the indexer walk it from the
 * head on every use. Sort exchanges the strings held in nodes and never relinks the nodes
 * themselves.
 */
using System;
using System.Collections;

namespace Enumerable
{
   class StringList : IEnumerable
   {
      /// <summary>
      /// A null head means the list is empty, and the head is the only way into the chain.
      /// </summary>
      private StringNode mHead = null;

      public IEnumerator GetEnumerator()
      {
         return new Enumerator(mHead);
      }

      private class StringNode
      {
         public StringNode() : this(null, null) { }

         public StringNode(string str) 
            : this(str, null) { }

         public StringNode(string str, StringNode next)
         {
            String = str;
            Next = next;
         }

         public string String { get; set; }
         public StringNode Next { get; set; }
      }

      /// <summary>
      /// A null cursor means the enumerator sits before the first element, so Current yields null
      /// until MoveNext succeeds.
      /// </summary>
      private class Enumerator : IEnumerator
      {
         public Enumerator(StringNode head)
         {
            mHead = head;
         }
         public object Current 
         { 
            get
            {
               return mCurrent != null ? mCurrent.String : null;
            }
         }

         public bool MoveNext()
         {
            if (mCurrent == null)
            {
               mCurrent = mHead;
               return mCurrent != null;
            }

            // At the last node MoveNext returns false without moving, so later calls keep
            // returning false rather than starting again from the head.
            var next = mCurrent.Next;
            if (next == null)
               return false;
            
            mCurrent = next;
            return true;
         }

         public void Reset()
         {
            mCurrent = null;
         }

         StringNode mHead, mCurrent;
      }

      /// <summary>
      /// Counts by walking every node, so each read takes time in proportion to the list size.
      /// </summary>
      public int Length
      {
         get
         {
            var node = mHead;
            var length = 0;

            while (node != null)
            {
               node = node.Next;
               ++length;
            }

            return length;
         }
      }

      public void Add (string str)
      {
         // Prepends, so adding A, then B, then C enumerates as C, B, A.
         mHead = new StringNode(str, mHead);
      }

      public string this[int i]
      {
         get
         {
            var node = mHead;
            var index = 0;
            // Walks i links; a negative i skips the loop and is caught by the check after it.
            while (index < i)
            {
               if (node == null)
                  throw new IndexOutOfRangeException(
                     String.Format("Accessing element {1} of {0} in {2}", index, i, ToString()));

               node = node.Next;
               ++index;
            }

            // Catches a negative index, which skips the loop, and an index equal to the length,
            // which the loop lets through when it stops exactly on the end.
            if (node == null || i < 0)
               throw new IndexOutOfRangeException(
                  String.Format("Accessing element {1} of {0} in {2}", index, i, ToString()));

            return node.String;
         }

         set
         {
            var node = mHead;
            var index = 0;
            while (index < i)
            {
               if (node == null)
                  throw new IndexOutOfRangeException(
                     String.Format("Assigning element {1} of {0} in {2}", index, i, ToString()));
               node = node.Next;
               ++index;
            }
            if (node == null || i < 0)
               throw new IndexOutOfRangeException(
                  String.Format("Assigning element {1} of {0} in {2}", index, i, ToString()));
            node.String = value;
         }
      }

      /// <summary>
      /// Only the strings change places, so the node links and the chain order stay the same.
      /// </summary>
      private void Swap(StringNode lhs, StringNode rhs)
      {
         var tmpStr = lhs.String;
         lhs.String = rhs.String;
         rhs.String = tmpStr;
      }

      /// <summary>
      /// Exchange sort: each node takes any later string that String.Compare ranks lower, so after
      /// its pass it holds the minimum of the rest. For C, A, B the first pass gives A, C, B and
      /// the second gives A, B, C.
      /// </summary>
      public void Sort()
      {
         var lhs = mHead;
         while (lhs != null)
         {
            var rhs = lhs.Next;
            while (rhs != null)
            {
               if (String.Compare(rhs.String, lhs.String) < 0)
                  Swap(lhs, rhs);
                  
               rhs = rhs.Next;
            }
            
            lhs = lhs.Next;
         }
      }
   }
}
