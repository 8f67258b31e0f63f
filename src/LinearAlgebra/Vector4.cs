/*
 * Represents a mutable four-component double vector backed by a private array, with the arithmetic
 * done by static array routines on Vector. The operators forward to the instance methods Add,
 * Subtract, Multiply, Divide and Negate. Each of those passes the raw arrays to Vector and wraps
 * the returned array through the private two-argument constructor without copying it again. The
 * public constructors and ToArray each work on a separate array from their input or caller, and
 * the public constructors give exactly four components.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using TorteDex.Maths.LinearAlgebra;

namespace TorteDex.Maths.LinearAlgebra{ public class Vector4 : IEnumerable<double> {
               /// <summary>
               /// Has length 4 when built through a public constructor. X, Y, Z and W index it
               /// directly, without the Vector.EnsureValidIndex call the indexer makes.
               /// </summary>
               private readonly double[] _components;
               /// <summary>
               /// Each static property builds a new instance on every read, so setting a component
               /// of a returned UnitX does not alter later reads.
               /// </summary>
               public static Vector4 UnitX { get { return new Vector4(1.0, 0.0, 0.0, 0.0); } }
               public static Vector4 UnitY { get { return new Vector4(0.0, 1.0, 0.0, 0.0); } }
               public static Vector4 UnitZ { get { return new Vector4(0.0, 0.0, 1.0, 0.0); } }
               public static Vector4 UnitW { get { return new Vector4(0.0, 0.0, 0.0, 1.0); } }
               public static Vector4 Zero { get { return new Vector4(); } }
               public static Vector4 One { get { return new Vector4(1.0); } }
               public override string ToString(){ return Vector.VectorToString(_components, false); }
               /// <summary>
               /// Enumerates a List copy taken when GetEnumerator is called, so writes through the
               /// indexer during a foreach neither show up in the loop nor disturb it.
               /// </summary>
               public IEnumerator<double> GetEnumerator(){ return new List<double>(_components).GetEnumerator(); }
               IEnumerator IEnumerable.GetEnumerator(){ return GetEnumerator(); }
               /// <summary>
               /// Both accessors call Vector.EnsureValidIndex with Dimensions before touching the
               /// array.
               /// </summary>
               public double this[int index]{get{ Vector.EnsureValidIndex(index, Dimensions); return _components[index]; } set{ Vector.EnsureValidIndex(index, Dimensions); _components[index] = value; }}
               /// <summary>
               /// The source may have any length. The conversion goes through Vector.ToArray and
               /// the IEnumerable constructor, which throws ArgumentException unless there are
               /// exactly four values.
               /// </summary>
               public static explicit operator Vector4(Vector vector){ return new Vector4(vector); } 
               public static Vector4 operator +(Vector4 leftSide, Vector4 rightSide){ return leftSide.Add(rightSide);  } 
               public static Vector4 operator -(Vector4 leftSide, Vector4 rightSide){ return leftSide.Subtract(rightSide);  } 
               public static Vector4 operator -(Vector4 toNegate){ return toNegate.Negate(); } // Unary negation
               public static Vector4 operator *(Vector4 leftSide, double rightSide){ return leftSide.Multiply(rightSide);  } 
               /// <summary>
               /// A scalar on the left maps to the same Multiply, so 2 * v and v * 2 give equal
               /// results.
               /// </summary>
               public static Vector4 operator *(double leftSide, Vector4 rightSide){ return rightSide.Multiply(leftSide);  } 
               public static Vector4 operator /(Vector4 leftSide, double rightSide){ return leftSide.Divide(rightSide);  } 
               public int Dimensions {get{return _components.Length;}}
               public double X{ get{return _components[0];} set{_components[0] = value;}} 
               public double Y{ get{return _components[1];} set{_components[1] = value;}}  
               public double Z{ get{return _components[2];} set{_components[2] = value;}}  
               public double W{ get{return _components[3];} set{_components[3] = value;}}  
               public static Vector4 Parse(string vector4String)
               { 
                   return new Vector4(Vector.ParseVectorString(vector4String)); 
               }
			   public Vector4() : this(0.0) {}
               /// <summary>
               /// Adopts the given array as the backing store, with no copy and no length check.
               /// The bool only separates this signature from the public IEnumerable one, which a
               /// lone double[] would otherwise bind to, and its value is ignored.
               /// </summary>
               private Vector4(double[] objectToUseForComponents, bool methodSignatureDifferenter) { _components = objectToUseForComponents; } // Used internally to help prevent excess copies when doing operations.
               public Vector4(double x, double y, double z, double w) : this(new[]{x,y,z,w}) {}
               public Vector4(double v) : this(new []{v,v,v,v}) {}
               public Vector4(IEnumerable<double> values)
               { _components = new List<double>(values).ToArray();
                 // The length is checked after the copy, so the whole enumerable is read first.
                 // For example, five values throw ArgumentException for the parameter "values",
                 // reporting a length of 5.
                 if(Dimensions != 4){ throw new ArgumentException(string.Format("The provided values did not have the required length of 4 and instead had a length of {0}.", Dimensions), "values");}
               }
               /// <summary>
               /// Clones the other vector's array so the two instances can be changed
               /// independently.
               /// </summary>
               public Vector4(Vector4 vector){ _components = vector._components.Clone() as double[]; }
               public Vector4(Vector vector) : this(vector.ToArray()) {}
               public Vector4 Add(Vector4 toAdd){ return new Vector4(Vector.Add(_components, toAdd._components), true); } 
               public Vector4 Subtract(Vector4 toSubtract){ return new Vector4(Vector.Subtract(_components, toSubtract._components), true); } 
               public Vector4 Multiply(double scalar){ return new Vector4(Vector.Multiply(_components, scalar), true); } 
               public Vector4 Divide(double scalar){ return new Vector4(Vector.Divide(_components, scalar), true); } 
               public Vector4 Negate(){ return new Vector4(Vector.Negate(_components), true); } // Unary negation
               public Vector4 Normalize(){ return new Vector4(Vector.Normalize(_components), true); } 
               public bool DetermineIfNormalized(){ return Vector.IsNormalized(_components); } 
               public double ComputeDotProduct(Vector rightSide){ return Vector.DotProduct(_components, rightSide.ToArray()); }
               public double ComputeDotProduct(Vector4 rightSide){ return Vector.DotProduct(_components, rightSide._components); }
               public double ComputeMagnitude(){ return Vector.ComputeMagnitude(_components);  }   
               /// <summary>
               /// Returns a clone, so changing the returned array leaves this vector untouched.
               /// </summary>
               public double[] ToArray(){ return _components.Clone() as double[];  } 
               public Vector4 Copy(){ return new Vector4(this); }
}}
