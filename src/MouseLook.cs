/*
 * Turns the object with the mouse. MouseXAndY sets yaw from the current local yaw plus input, and
 * pitch from the running, clamped rotationY. MouseX only yaws, using Rotate, and MouseY only
 * pitches while keeping the current yaw. Start freezes any Rigidbody's rotation so physics does
 * not turn the object as well.
 */
using System;
using UnityEngine;

        [AddComponentMenu("Camera-Control/Mouse Look")]
        public class MouseLook : MonoBehaviour
        {
            public RotationAxes axes;
            public float sensitivityX;
            public float sensitivityY;
            public float minimumX;
            public float maximumX;
            public float minimumY;
            public float maximumY;
            /// <summary>
            /// Pitch is kept here rather than read back from localEulerAngles, because Euler angles
            /// wrap to 0–360: a pitch of -10 would read as 350, and the clamp would then fail.
            /// </summary>
            private float rotationY;

            /// <summary>
            /// Default values; values set in the inspector replace them when Unity deserializes the
            /// component.
            /// </summary>
            public MouseLook()
            {
                this.sensitivityX = 15;
                this.sensitivityY = 15;
                this.minimumX = -360;
                this.maximumX = 360;
                this.minimumY = -60;
                this.maximumY = 60;
            }

            private void Update()
            {
                if (this.axes == RotationAxes.MouseXAndY)
                {
                    float rotationX =
                        this.transform.localEulerAngles.y + Input.GetAxis("Mouse X")*this.sensitivityX;
                    this.rotationY += Input.GetAxis("Mouse Y")*this.sensitivityY;
                    // Keeps pitch within the limits. For example, 55 plus an input of 10 becomes
                    // 60.
                    this.rotationY = Mathf.Clamp(this.rotationY, this.minimumY, this.maximumY);
                    // Pitch is negated because a positive X rotation tilts the view down, so
                    // moving the mouse up looks up.
                    this.transform.localEulerAngles = new Vector3(-this.rotationY, rotationX, 0);
                }
                else if (this.axes == RotationAxes.MouseX)
                {
                    this.transform.Rotate(0, Input.GetAxis("Mouse X")*this.sensitivityX, 0);
                }
                else
                {
                    this.rotationY += Input.GetAxis("Mouse Y")*this.sensitivityY;
                    this.rotationY = Mathf.Clamp(this.rotationY, this.minimumY, this.maximumY);
                    this.transform.localEulerAngles = new Vector3(-this.rotationY,
                        this.transform.localEulerAngles.y, 0);
                }
            }

            private void Start()
            {
                if (this.GetComponent<Rigidbody>())
                {
                    this.GetComponent<Rigidbody>().freezeRotation = true;
                }
            }

            [Serializable]
            public enum RotationAxes
            {
                MouseXAndY = 0,
                MouseX = 1,
                MouseY = 2
            }
        }
