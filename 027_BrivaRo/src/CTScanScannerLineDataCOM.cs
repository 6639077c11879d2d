/*
 * Converts one TScan scan line into flat double arrays for COM clients. Each Set call resets every
 * field, then stores the finite vertices as consecutive X,Y,Z triples and the probing direction as
 * three doubles. The getters return whatever the last Set stored, including nulls.
 */
using System;
using System.EnterpriseServices;
using System.Runtime.InteropServices;
using Zenlelio.Colin3D.Api.TScan;

namespace BrivaRo {
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("EF3CB20A-9874-4583-8ADA-555FD1E2CEB0")]
    [EventTrackingEnabled(true)]
    [Description("CTScanScannerLineDataCOM")]
    [ComVisible(true)]
    public class CTScanScannerLineDataCOM : ITScanScannerLineDataCOM {
        public int vertNum { get; set; }
        public double[] probingDir { get; set; }
        public double[] vertices { get; set; }
        public Boolean isLastLine { get; set; }

        public CTScanScannerLineDataCOM() {
            Reset();
        }
        /// <summary>
        /// This is the state after construction and at the start of every Set: no vertices, no
        /// direction, and isLastLine true. A null scan line or null vertex array leaves it
        /// unchanged.
        /// </summary>
        private void Reset() {
            vertNum = 0;
            probingDir = null;
            vertices = null;
            isLastLine = true;
        }
        public void Set(ref TScanScanLine scanLine) {
            Reset();
            if (scanLine is null || scanLine.Vertices is null) {
                return;
            }
            vertNum = scanLine.Vertices.Length;
            if (vertNum > 0) {
                // The array is sized for every input vertex, so skipped vertices leave zeroed
                // triples at the end. For example, 4 vertices with one NaN give 12 doubles but a
                // vertNum of 3.
                vertices = new double[vertNum * 3];
                int counter = 0;
                Zenlelio.Colin3D.Api.Base.Vector3 vertex = null;
                foreach (Zenlelio.Colin3D.Api.Base.Vector3 v in scanLine.Vertices) {
                    vertex = v;
                    // Null vertices, and vertices with any NaN or infinite coordinate, are dropped
                    // rather than copied.
                    if (vertex is null || !IsValid(ref vertex)) {
                        continue;
                    }
                    vertices[counter * 3 + 0] = vertex.X;
                    vertices[counter * 3 + 1] = vertex.Y;
                    vertices[counter * 3 + 2] = vertex.Z;
                    counter++;
                }
                // vertNum becomes the count actually written, so clients should read only
                // vertNum*3 values.
                if (counter != vertNum) {
                    //something went wrong:
                    vertNum = counter;
                }
                probingDir = new double[3];
                // This is reached only when there is at least one vertex; otherwise probingDir
                // stays null.
                if (scanLine.ProbingDirection is null)
                {
                    probingDir[0] = 0;
                    probingDir[1] = 0;
                    probingDir[2] = 0;
                }
                else
                {
                    probingDir[0] = scanLine.ProbingDirection.X;
                    probingDir[1] = scanLine.ProbingDirection.Y;
                    probingDir[2] = scanLine.ProbingDirection.Z;
                }
            }
            // The early return skips this, so the flag stays true in that case.
            isLastLine = scanLine.IsLastLine ? true : false;
        }
        public int GetVertexNumber() {
            return vertNum;
        }
        public double[] GetProbingDirection() {
            return probingDir;
        }
        public double[] GetTScanScannerLineData() {
            return vertices;
        }
        public Boolean IsLastLine() {
            return isLastLine;
        }
        private Boolean IsValid(ref Zenlelio.Colin3D.Api.Base.Vector3 vertex) {
            if (Double.IsInfinity(vertex.X) || Double.IsNaN(vertex.X)
                || Double.IsInfinity(vertex.Y) || Double.IsNaN(vertex.Y)
                || Double.IsInfinity(vertex.Z) || Double.IsNaN(vertex.Z)) {
                return false;
            }
            return true;
        }
    }
}
