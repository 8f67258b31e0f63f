/*
 * Converts between angle units, between temperature scales, and between three attitude forms:
 * yaw-pitch-roll angles, 3x3 direction cosine matrices and four-element quaternions. All members
 * are static, and the only stored value is the Kelvin offset. YawPitchRoll angles are used as
 * radians. Quaternions are read and built with indices 0 to 2 as the vector part and index 3 as
 * the scalar part. The Kelvin and Fahrenheit conversions both route through Celsius, and QuatToYpr
 * yields the same angles as QuatToDcm followed by DcmToYpr.
 */
using System;

using TorteDex.Maths.Kinematics;
using TorteDex.Maths.LinearAlgebra;
using TorteDex.Maths.Navigation;

namespace TorteDex.Maths{ public class MConv {
               /// <summary>
               /// Added to Celsius to give Kelvin, so 0 K maps to -273.15 °C.
               /// </summary>
               private const double KelvinOffset = 273.15;
			   public static double DegsToRads(double angleInDegs){ return angleInDegs * Math.PI/180.0; }
               /// <summary>
               /// The float overload works in single precision throughout, so its result can differ
               /// in the last digits from the double overload.
               /// </summary>
               public static float DegsToRads(float angleInDegs){ return angleInDegs * (float)Math.PI/180.0F; }
               public static double RadsToDegs(double angleInRads){ return angleInRads * 180.0/Math.PI; }
               public static float RadsToDegs(float angleInRads){ return angleInRads * 180.0F/(float)Math.PI; }
               public static double CelsiusToKelvin(double tempInCelsius){ return tempInCelsius + KelvinOffset; }
               public static double KelvinToCelsius(double tempInKelvin){ return tempInKelvin - KelvinOffset; }
               /// <summary>
               /// Example: 100 °C gives 100 * 9/5 + 32 = 212 °F.
               /// </summary>
               public static double CelsiusToFahrenheit(double tempInCelsius){ return (tempInCelsius * 9.0/5.0) + 32.0; }
               public static double FahrenheitToCelsius(double tempInFahrenheit){ return (tempInFahrenheit - 32.0) * 5.0/9.0; }
               /// <summary>
               /// Composes through Celsius: 0 K gives -273.15 °C and then -459.67 °F.
               /// </summary>
               public static double KelvinToFahrenheit(double tempInKelvin){ return CelsiusToFahrenheit(KelvinToCelsius(tempInKelvin)); }
               public static double FahrenheitToKelvin(double tempInFahrenheit){ return CelsiusToKelvin(FahrenheitToCelsius(tempInFahrenheit)); }

               /// <summary>
               /// Builds the matrix for a yaw about z, then a pitch about y, then a roll about x.
               /// Example: yaw = π/2 with zero pitch and roll gives row 0 as (0, 1, 0), row 1 as
               /// (-1, 0, 0) and row 2 as (0, 0, 1).
               /// </summary>
               public static Dcm YprToDcm(YawPitchRoll ypr)
               {
                   var sin_psi = Math.Sin(ypr.Yaw);
                   var cos_psi = Math.Cos(ypr.Yaw);
                   var sin_theta = Math.Sin(ypr.Pitch);
                   var cos_theta = Math.Cos(ypr.Pitch);
                   var sin_phi = Math.Sin(ypr.Roll);
                   var cos_phi = Math.Cos(ypr.Roll);
                   double[,] dcm = new double[3,3];
                   dcm[0,0] =  cos_theta*cos_psi;
                   dcm[0,1] =  cos_theta*sin_psi;
                   dcm[0,2] = -sin_theta;
                   dcm[1,0] =  sin_phi*sin_theta*cos_psi - cos_phi*sin_psi;
                   dcm[1,1] =  sin_phi*sin_theta*sin_psi + cos_phi*cos_psi;
                   dcm[1,2] =  sin_phi*cos_theta;
                   dcm[2,0] =  cos_phi*sin_theta*cos_psi + sin_phi*sin_psi;
                   dcm[2,1] =  cos_phi*sin_theta*sin_psi - sin_phi*cos_psi;
                   dcm[2,2] =  cos_phi*cos_theta;
                  return new Dcm(dcm);
               }
               /// <summary>
               /// Reads the angles back from the entries YprToDcm fills. Yaw comes from entries
               /// [0,1] and [0,0], pitch from -dcm[0,2] = sin(pitch), and roll from [1,2] and
               /// [2,2]. Pitch comes out in [-π/2, π/2]. When cos(pitch) is zero, both atan2 calls
               /// see two zeros and Math.Atan2 returns 0. A -dcm[0,2] beyond ±1 makes Math.Asin
               /// return NaN.
               /// </summary>
               public static YawPitchRoll DcmToYpr(Dcm dcm) 
               {
                   return new YawPitchRoll(Math.Atan2(dcm[0,1], dcm[0,0]), Math.Asin(-dcm[0,2]), Math.Atan2(dcm[1,2], dcm[2,2]));
               }
			   /// <summary>
			   /// Uses q[3] as the scalar part. Every entry is quadratic in q, so the matrix equals
			   /// |q|² times a rotation and is orthonormal only for a unit quaternion. The
			   /// quaternion (0, 0, 0, 1) gives the identity.
			   /// </summary>
			   public static Dcm QuatToDcm(Quaternion q)
               {
                  var q1 = q[0];
                  var q2 = q[1];
                  var q3 = q[2];
                  var q4 = q[3];
                  double[,] dcm = new double[3,3];
                  dcm[0,0] = q4*q4 + q1*q1 - q2*q2 - q3*q3;
                  dcm[0,1] = 2.0*(q1*q2 + q4*q3);
                  dcm[0,2] = 2.0*(q1*q3 - q4*q2);
                  dcm[1,0] = 2.0*(q1*q2 - q4*q3);
                  dcm[1,1] = q4*q4 - q1*q1 + q2*q2 - q3*q3;
                  dcm[1,2] = 2.0*(q2*q3 + q4*q1);
                  dcm[2,0] = 2.0*(q1*q3 + q4*q2);
                  dcm[2,1] = 2.0*(q2*q3 - q4*q1);
                  dcm[2,2] = q4*q4 - q1*q1 - q2*q2 + q3*q3;
                  return new Dcm(dcm);
               }
               /// <summary>
               /// Substitutes the QuatToDcm entries [0,1], [0,0], [0,2], [1,2] and [2,2] straight
               /// into the DcmToYpr formulas, so no matrix is built.
               /// </summary>
               public static YawPitchRoll QuatToYpr(Quaternion q)
               {
                  var q1 = q[0];
                  var q2 = q[1];
                  var q3 = q[2];
                  var q4 = q[3];
                  var yaw = Math.Atan2(2.0*(q1*q2 + q4*q3), q4*q4 + q1*q1 - q2*q2 - q3*q3);
                  var pitch = Math.Asin(-2.0*(q1*q3 - q4*q2));
                  var roll = Math.Atan2(2.0*(q2*q3 + q4*q1), q4*q4 - q1*q1 - q2*q2 + q3*q3);
                  return new YawPitchRoll(yaw, pitch, roll);
               }
               public static Quaternion DcmToQuat(Dcm dcm)
               {
                   // For a unit quaternion, tr_all[0] equals the squared scalar part, and
                   // tr_all[1] to tr_all[3] equal q[0]², q[1]² and q[2]². For the identity, tr = 3
                   // and tr_all = (1, 0, 0, 0).
                   var tr = dcm[0,0] + dcm[1,1] + dcm[2,2];
                   var tr_all = new double[4];
				   tr_all[0] = (1.0 + tr)/4.0;
				   tr_all[1] = (1.0 + 2.0*dcm[0,0] - tr)/4.0;
				   tr_all[2] = (1.0 + 2.0*dcm[1,1] - tr)/4.0;
				   tr_all[3] = (1.0 + 2.0*dcm[2,2] - tr)/4.0;
                   // Picks the largest square so that the later divisions use the biggest
                   // available divisor. Because of the strict >, the lowest index wins a tie. The
                   // identity takes case 0 and yields (0, 0, 0, 1).
                   var max = tr_all[0];
                   var imax = 0;
                   for(var i=1; i<tr_all.Length; i++) { if(tr_all[i] > max) { max = tr_all[i]; imax = i; } }
                   var q = new double[4];
                   // Each branch takes one component as a square root. It then derives the others
                   // from differences or sums of mirrored off-diagonal entries, divided by four
                   // times that component.
                   switch(imax){   case 0:
                                                q[3] = Math.Sqrt(tr_all[0]);
                                                q[0] = (dcm[1,2] - dcm[2,1])/4.0/q[3];
                                                q[1] = (dcm[2,0] - dcm[0,2])/4.0/q[3];
                                                q[2] = (dcm[0,1] - dcm[1,0])/4.0/q[3];
                                                break;
                                            case 1:
                                                q[0] = Math.Sqrt(tr_all[1]);
                                                q[3] = (dcm[1,2] - dcm[2,1])/4.0/q[0];
                                                // q and -q give the same rotation. Flipping both
                                                // signs here, before q[1] and q[2] are divided by
                                                // q[0], keeps q[3] non-negative and the remaining
                                                // components consistent with the flip. Case 0 gets a
                                                // non-negative q[3] from the square root alone.
                                                if(q[3] < 0.0) { q[0] = -q[0]; q[3] = -q[3]; }
                                                q[1] = (dcm[0,1] + dcm[1,0])/4.0/q[0];
                                                q[2] = (dcm[2,0] + dcm[0,2])/4.0/q[0];
                                                break;
                                            case 2:
                                                q[1] = Math.Sqrt(tr_all[2]);
                                                q[3] = (dcm[2,0] - dcm[0,2])/4.0/q[1];
                                                if(q[3] < 0.0) { q[1] = -q[1]; q[3] = -q[3]; }
                                                q[0] = (dcm[0,1] + dcm[1,0])/4.0/q[1];
                                                q[2] = (dcm[1,2] + dcm[2,1])/4.0/q[1];
                                                break;
                                            case 3:
                                                q[2] = Math.Sqrt(tr_all[3]);
                                                q[3] = (dcm[0,1] - dcm[1,0])/4.0/q[2];
                                                if(q[3] < 0.0) { q[2] = -q[2]; q[3] = -q[3]; }
                                                q[0] = (dcm[2,0] + dcm[0,2])/4.0/q[2];
                                                q[1] = (dcm[1,2] + dcm[2,1])/4.0/q[2];
                                                break;
                                        }
                   return new Quaternion(q);
               }
               /// <summary>
               /// Combines the half-angle sines and cosines of yaw, pitch and roll so that
               /// QuatToDcm of the result matches YprToDcm. Example: yaw = π/2 with pitch = roll =
               /// 0 gives (0, 0, √½, √½), whose QuatToDcm has row 0 = (0, 1, 0).
               /// </summary>
               public static Quaternion YprToQuat(YawPitchRoll ypr)
               {
                  var cos_psi = Math.Cos(ypr.Yaw/2.0);
                  var sin_psi = Math.Sin(ypr.Yaw/2.0);
                  var cos_theta = Math.Cos(ypr.Pitch/2.0);
                  var sin_theta = Math.Sin(ypr.Pitch/2.0);
                  var cos_phi = Math.Cos(ypr.Roll/2.0);
                  var sin_phi = Math.Sin(ypr.Roll/2.0);
                  double[] q = new double[4];
                  q[0] = cos_psi*cos_theta*sin_phi - sin_psi*sin_theta*cos_phi;
                  q[1] = cos_psi*sin_theta*cos_phi + sin_psi*cos_theta*sin_phi;
                  q[2] = sin_psi*cos_theta*cos_phi - cos_psi*sin_theta*sin_phi;
                  q[3] = cos_psi*cos_theta*cos_phi + sin_psi*sin_theta*sin_phi;
                  return new Quaternion(q);
               }
}}
